/*
 * Stores and reads values in an ASP.NET Core session. Int and string values go through the
 * built-in typed session helpers, and every other type is serialized with Newtonsoft JSON and
 * stored as UTF-8 bytes.
 */
using Microsoft.AspNetCore.Http;
using Newtonsoft.Json;
using System.Text;

namespace RALVIDOR.Flowster.Web.Services.Extensions
{
    public static class SessionExtensions
    {
        public static void SetObjectAsJson(this ISession session, string key, object value)
        {
            session.Set(key, Encoding.UTF8.GetBytes(JsonConvert.SerializeObject(value)));
        }

        public static T GetObjectFromJson<T>(this ISession session, string key)
        {
            // When the key is absent, value stays null and default(T) is returned without
            // deserializing.
            session.TryGetValue(key, out byte[] value);
            return value == null ? default(T) :
                JsonConvert.DeserializeObject<T>(Encoding.UTF8.GetString(value));
        }

        public static void SetValueForKey<T>(this ISession session, string key, object value)
        {
            if (typeof(T) == typeof(int))
            {
                // Convert.ToInt32 accepts other numeric types and numeric strings, so 5L or "5"
                // are both stored as 5.
                session.SetInt32(key, System.Convert.ToInt32(value));
            }
            else if (typeof(T) == typeof(string))
            {
                session.SetString(key, (string)value);
            }
            else
            {
                session.SetObjectAsJson(key, value);
            }
        }

        /// <summary>
        /// A read must use the same T as the write, because ints, strings and JSON are stored in
        /// different byte formats. A missing int key yields null here, not 0.
        /// </summary>
        public static object GetValueForKey<T>(this ISession session, string key)
        {
            if (typeof(T) == typeof(int))
            {
                return session.GetInt32(key);
            }
            else if (typeof(T) == typeof(string))
            {
                return session.GetString(key);
            }
            else
            {
                return session.GetObjectFromJson<T>(key);
            }
        }
    }
}
