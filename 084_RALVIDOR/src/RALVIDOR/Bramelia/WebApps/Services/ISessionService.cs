using RALVIDOR.Flowster.WebApps.Models;
using System;

namespace RALVIDOR.Flowster.WebApps.Services
{
    /// <summary>
    /// Per-user session values keyed by string. Reads return object, so callers must cast.
    /// </summary>
    public interface ISessionService
    {

        void SetValueForKey<T>(string key, object value);

        Object GetValueForKey<T>(string key);


    }
}
