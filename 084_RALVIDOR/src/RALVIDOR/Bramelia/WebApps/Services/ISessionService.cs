using RALVIDOR.Bramelia.WebApps.Models;
using System;

namespace RALVIDOR.Bramelia.WebApps.Services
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
