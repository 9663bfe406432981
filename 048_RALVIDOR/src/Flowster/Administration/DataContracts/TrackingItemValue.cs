/*
 * Holds one tracked value: a 64-bit ID, the value as text and its Timestamp.
 */
using System;
using System.Runtime.Serialization;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    public class TrackingItemValue
    {
        [DataMember]
        public long ID { get; set; }
        [DataMember]
        public string Value { get; set; }
        [DataMember]
        public DateTime Timestamp { get; set; }
    }
}
