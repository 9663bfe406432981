using System;
using Newtonsoft.Json;

namespace RALVIDOR.Exceptions
{
    /// <summary>
    /// Thrown by Serialization.DeserializeObject, when asked to, for data stored in the older XML
    /// form, so that callers can read it through their legacy XML path. A JSON read error, as the
    /// reader met XML.
    /// </summary>
    [Serializable]
    public class XMLSerializationDeprecatedException : JsonException
    {
        public XMLSerializationDeprecatedException()
        {
        }

        public XMLSerializationDeprecatedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
