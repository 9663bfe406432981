/*
 * Converts an untyped value to T: a JObject goes through Json.NET, an existing T is cast, anything
 * else (null included) becomes new T().
 */
using Newtonsoft.Json.Linq;

namespace RALVIDOR.Flowster.Web.Extensions
{
    public static class JObjectDeserialization
    {
        public static T DeserializeFromJObject<T>(this object source) where T : new()
        {
            if(source is JObject)
            {
                return (source as JObject).ToObject<T>();
            }
            else if(source is T)
            {
                return (T)source;
            }

            return new T();
        }
    }
}
