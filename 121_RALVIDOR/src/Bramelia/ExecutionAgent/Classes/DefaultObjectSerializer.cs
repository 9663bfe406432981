using System;
using System.Collections.Generic;
using System.IO;
using System.Runtime.DurableInstancing;
using System.Runtime.Serialization;
using System.Xml;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    /// <summary>
    /// Serializes instance property bags and values with the NetDataContractSerializer; the base
    /// of GZipObjectSerializer, which wraps the streams.
    /// </summary>
    internal class DefaultObjectSerializer : IObjectSerializer
    {
        public object DeserializeValue(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
                return DeserializeValue(stream);
        }

        public Dictionary<XName, InstanceValue> DeserializePropertyBag(byte[] bytes)
        {
            using (var stream = new MemoryStream(bytes))
                return DeserializePropertyBag(stream);
        }

        public ArraySegment<byte> SerializeValue(object value)
        {
            using (var stream = new MemoryStream())
            {
                SerializeValue(stream, value);
                return new ArraySegment<byte>(stream.ToArray());
            }
        }

        public ArraySegment<byte> SerializePropertyBag(Dictionary<XName, object> value)
        {
            using (var stream = new MemoryStream())
            {
                SerializePropertyBag(stream, value);
                return new ArraySegment<byte>(stream.ToArray());
            }
        }

        public virtual Dictionary<XName, InstanceValue> DeserializePropertyBag(Stream stream)
        {
            var bag = (Dictionary<XName, object>)DeserializeValue(stream);
            var result = new Dictionary<XName, InstanceValue>();
            foreach (var pair in bag)
                result.Add(pair.Key, new InstanceValue(pair.Value));
            return result;
        }

        protected virtual object DeserializeValue(Stream stream)
        {
            using (var reader = XmlDictionaryReader.CreateBinaryReader(stream, XmlDictionaryReaderQuotas.Max))
                return new NetDataContractSerializer().ReadObject(reader);
        }

        protected virtual void SerializePropertyBag(Stream stream, Dictionary<XName, object> propertyBag)
        {
            SerializeValue(stream, propertyBag);
        }

        protected virtual void SerializeValue(Stream stream, object value)
        {
            using (var writer = XmlDictionaryWriter.CreateBinaryWriter(stream, null, null, false))
                new NetDataContractSerializer().WriteObject(writer, value);
        }
    }
}
