using System;

namespace RALVIDOR.Flowster.RestApi.SwaggerConfig
{
    /// <summary>
    /// Marks an action whose Swagger description lists the headers a Flowster client sends
    /// (Authorization, the CORS Origin, X-Tenant-Id as the access-token key); each flag leaves one out.
    /// Read by <see cref="DefaultFlowsterHeadersOperationFilter"/>.
    /// </summary>
    [AttributeUsage(AttributeTargets.Method | AttributeTargets.Class, AllowMultiple = false)]
    public class DefaultFlowsterHeadersAttribute : Attribute
    {
        public DefaultFlowsterHeadersAttribute(bool excludeAuthorization = false, bool excludeCors = false, bool excludeAccessTokenKey = false)
        {
            ExcludeAuthorization = excludeAuthorization;
            ExcludeCors = excludeCors;
            ExcludeAccessTokenKey = excludeAccessTokenKey;
        }

        public bool ExcludeAuthorization { get; }

        public bool ExcludeCors { get; }

        public bool ExcludeAccessTokenKey { get; }
    }
}
