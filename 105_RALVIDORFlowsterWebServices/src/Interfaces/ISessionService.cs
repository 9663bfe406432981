/*
 * Declares key-based storage and retrieval of session values, returned untyped as object.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.Web.Services.Interfaces
{
    public interface ISessionService
    {
        void SetValueForKey<T>(string key, object value);
        object GetValueForKey<T>(string key);
    }
}
