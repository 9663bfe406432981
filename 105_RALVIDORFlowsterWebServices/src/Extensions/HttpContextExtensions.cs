/*
 * Reads the AppSettings object stored as JSON in the session, or returns a fresh default instance
 * when that key is absent.
 */
using RALVIDOR.Flowster.Web.Infrastructure.Models;
using Microsoft.AspNetCore.Http;
using System.Linq;

namespace RALVIDOR.Flowster.Web.Services.Extensions
{
    public static class HttpContextExtensions
    {
        public static AppSettings GetAppSettings(this HttpContext context)
        {
            // Checking Keys first avoids deserializing a missing entry; the new default is not
            // written back to the session.
            var appSettings = context.Session.Keys.Any(x => x == "AppSettings") ? context.Session.GetObjectFromJson<AppSettings>("AppSettings") : new AppSettings();

            return appSettings;
        }
    }
}
