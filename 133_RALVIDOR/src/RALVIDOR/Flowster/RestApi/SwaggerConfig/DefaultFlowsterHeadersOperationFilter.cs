using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Microsoft.OpenApi.Models;
using Swashbuckle.AspNetCore.SwaggerGen;

namespace RALVIDOR.Flowster.RestApi.SwaggerConfig
{
    /// <summary>
    /// Adds the headers named by <see cref="DefaultFlowsterHeadersAttribute"/> to an action's
    /// Swagger description.
    /// </summary>
    public class DefaultFlowsterHeadersOperationFilter : IOperationFilter
    {
        public void Apply(OpenApiOperation operation, OperationFilterContext context)
        {
            var attribute = context.MethodInfo?.GetCustomAttributes<DefaultFlowsterHeadersAttribute>(true).FirstOrDefault();
            if (attribute == null)
                return;
            if (operation.Parameters == null)
                operation.Parameters = new List<OpenApiParameter>();
            if (!attribute.ExcludeAuthorization)
                AddHeader(operation, "Authorization", "Bearer token from api/jwt");
            if (!attribute.ExcludeCors)
                AddHeader(operation, "Origin", "Origin of a cross-site caller");
            if (!attribute.ExcludeAccessTokenKey)
                AddHeader(operation, "X-Tenant-Id", "Tenant (database id) of the request");
        }

        private static void AddHeader(OpenApiOperation operation, string name, string description)
        {
            operation.Parameters.Add(new OpenApiParameter
            {
                Name = name,
                In = ParameterLocation.Header,
                Description = description,
                Required = false,
                Schema = new OpenApiSchema { Type = "string" }
            });
        }
    }
}
