using System;

namespace RALVIDOR.Exceptions
{
    /// <summary>
    /// Thrown by Serialization.DeserializeObject, when asked to, for data stored in the older XML
    /// form, so that callers can read it through their legacy XML path.
    /// </summary>
    [Serializable]
    public class XMLSerializationDeprecatedException : Exception
    {
        public XMLSerializationDeprecatedException()
        {
        }

        public XMLSerializationDeprecatedException(string message, Exception innerException) : base(message, innerException)
        {
        }
    }
}
