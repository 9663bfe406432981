/*
 * Converts any object to UTF-8 encoded JSON bytes and back with Json.NET. Despite its name,
 * SerializeBinary produces JSON text, and DeserializeObject expects exactly that encoding.
 */
using System;
using System.Text;
using Newtonsoft.Json;

namespace RALVIDOR.Helpers
{   
    public class CommonSerializers
    {   
        public static byte[] SerializeBinary(Object t)
        {
            string json = JsonConvert.SerializeObject(t);
            byte[] fileBytes = Encoding.UTF8.GetBytes(json);
            return fileBytes;
        }

        public static T DeserializeObject<T>(byte[] bytes)
        {
            string json = Encoding.UTF8.GetString(bytes);
            T t2 = JsonConvert.DeserializeObject<T>(json);
            return t2;
        }

    }
}
