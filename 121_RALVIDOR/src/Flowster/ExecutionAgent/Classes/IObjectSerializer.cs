/*
 * Declares how serialized bytes convert to and from single objects and property bags keyed by
 * XName, with serialized results returned as byte array segments.
 */
using System;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Runtime.DurableInstancing;

namespace RALVIDOR.Flowster.ExecutionAgent.Classes
{
    interface IObjectSerializer
    {
        object DeserializeValue(byte[] bytes);
        /// <summary>
        /// The result holds InstanceValue entries, while SerializePropertyBag accepts plain
        /// objects.
        /// </summary>
        Dictionary<XName, InstanceValue> DeserializePropertyBag(byte[] bytes);
        ArraySegment<byte> SerializeValue(object value);
        ArraySegment<byte> SerializePropertyBag(Dictionary<XName, object> value);
    }

}
