using System;
using System.Text;
using Newtonsoft.Json;
using RALVIDOR.Exceptions;

namespace RALVIDOR.Helpers
{
    /// <summary>
    /// Objects to and from byte[] as UTF-8 JSON, the form CommonSerializers also writes. Type names
    /// are written where the declared type does not say it (a Dictionary&lt;string, object&gt; of
    /// profile entries or workflow parameters keeps the types of its values, as callers cast them).
    /// </summary>
    public static class Serialization
    {
        static readonly JsonSerializerSettings settings = new JsonSerializerSettings
        {
            TypeNameHandling = TypeNameHandling.Auto,
            TypeNameAssemblyFormatHandling = TypeNameAssemblyFormatHandling.Simple
        };
        public static byte[] SerializeObject<T>(T value, bool indented = false)
        {
            string json = JsonConvert.SerializeObject(value, typeof(T), indented ? Formatting.Indented : Formatting.None, settings);
            return Encoding.UTF8.GetBytes(json);
        }

        /// <summary>
        /// removeNewLines drops the line breaks of indented or hand-written text before parsing.
        /// JSON names match case-insensitively, so camelCase and PascalCase text both read
        /// (pascalCase is kept for the callers that pass it). Text that is not JSON (older XML
        /// profiles) throws XMLSerializationDeprecatedException when throwExceptionIfXMLDeserialization
        /// is set, else gives default(T); other text that is not JSON throws JsonReaderException.
        /// </summary>
        public static T DeserializeObject<T>(byte[] data, bool removeNewLines = false, bool pascalCase = false, bool throwExceptionIfXMLDeserialization = false)
        {
            if (data == null || data.Length == 0)
                return default(T);
            string json = Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
            if (removeNewLines)
                json = json.Replace("\r", string.Empty).Replace("\n", string.Empty);
            try
            {
                return JsonConvert.DeserializeObject<T>(json, settings);
            }
            catch (JsonReaderException ex)
            {
                if (!json.TrimStart().StartsWith("<"))
                    throw;
                if (throwExceptionIfXMLDeserialization)
                    throw new XMLSerializationDeprecatedException("The data is in the older XML form.", ex);
                return default(T);
            }
        }

        /// <summary>
        /// Reads the older XML form (XmlSerializer) of an object; removeNewLines as above.
        /// </summary>
        public static T DeserializeFromXMLDeprecated<T>(this byte[] data, bool removeNewLines = false)
        {
            if (data == null || data.Length == 0)
                return default(T);
            string xml = Encoding.UTF8.GetString(data).TrimStart('\uFEFF');
            if (removeNewLines)
                xml = xml.Replace("\r", string.Empty).Replace("\n", string.Empty);
            using (var reader = new System.IO.StringReader(xml))
                return (T)new System.Xml.Serialization.XmlSerializer(typeof(T)).Deserialize(reader);
        }
    }
}
