using System;
using System.Xml;
using System.IO;
using System.Xml.Serialization;

namespace RALVIDOR.Flowster.RestApi.Infrastructure.Helpers
{
    public static class XMLSerializer
    {
        /// <summary>
        /// Deserialize into specific object type if the serialized object was created with this class
        /// </summary>
        /// <typeparam name="T">Object type</typeparam>
        /// <param name="serializedXML">Serialized object</param>
        /// <param name="throwException">Case something goes wrong sould throw exception?</param>
        /// <returns></returns>
        public static T DeserializeXML<T> (this string  serializedXML, bool throwException = false)
        {
            try
            {
                XmlSerializer ser = new XmlSerializer(typeof(T));
                // Input containing a DTD is rejected, and with a null XmlResolver no external
                // resources are fetched.
                using (TextReader reader = new StringReader(serializedXML))
                using (XmlReader xmlReader = XmlReader.Create(reader, new XmlReaderSettings { DtdProcessing = DtdProcessing.Prohibit, XmlResolver = null }))
                {
                    var result = (T)ser.Deserialize(xmlReader);
                    return result;
                }
            }
            catch (Exception ex)
            {
                // Unless throwException is set, any failure, including null input, ends in
                // default(T), which is null for reference types.
                if (throwException)
                {
                    throw ex;
                }
            }
            return default;
        }

        /// <summary>
        /// Serialize any valid object into a string 
        /// </summary>
        /// <typeparam name="T">Generic object type</typeparam>
        /// <param name="currentObject">Object to be serialized</param>
        /// <param name="throwException">Case something goes wrong sould throw exception?</param>
        /// <returns></returns>
        public static string SerializeXML<T>(this T currentObject, bool throwException = false)
        {
            try
            {
                XmlSerializer xmlSerializer = new XmlSerializer(typeof(T));
                using (StringWriter textWriter = new StringWriter())
                {
                    xmlSerializer.Serialize(textWriter, currentObject);
                    return textWriter.ToString();
                }
            }
            catch (Exception ex)
            {
                if (throwException)
                {
                    throw ex;
                }
            }
            // Reached only when serialization failed and throwException is false.
            return string.Empty;
        }
    }
}
