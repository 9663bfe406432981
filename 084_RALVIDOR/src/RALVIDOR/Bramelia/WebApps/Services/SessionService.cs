/*
 * Wraps the current request's session behind ISessionService and forwards typed get and set calls
 * to the session extension methods. The HttpContext is captured once, in the constructor.
 */
using RALVIDOR.WebApps.Extensions;
using Microsoft.AspNetCore.Http;

namespace RALVIDOR.Flowster.WebApps.Services
{
    public class SessionService : ISessionService
    {
        private readonly HttpContext _httpContext;

        public SessionService(IHttpContextAccessor accessor)
        {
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
