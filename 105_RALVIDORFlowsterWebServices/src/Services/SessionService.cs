/*
 * Gives typed read and write access to the current request's session by passing each key and type
 * to the session extension methods.
 */
using Microsoft.AspNetCore.Http;
using RALVIDOR.Flowster.Web.Services.Extensions;
using RALVIDOR.Flowster.Web.Services.Interfaces;

namespace RALVIDOR.Flowster.Web.Services.Services
{
    public class SessionService : ISessionService
    {
        private readonly HttpContext _httpContext;

        public SessionService(IHttpContextAccessor accessor)
        {
            // The context is taken once here, so every later read or write uses the session of the
            // request that built this instance.
            _httpContext = accessor.HttpContext;
        }

        public object GetValueForKey<T>(string key)
        {
            return _httpContext.Session.GetValueForKey<T>(key);
        }

        public void SetValueForKey<T>(string key, object value)
        {
            _httpContext.Session.SetValueForKey<T>(key, value);
        }
    }
}
