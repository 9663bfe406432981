/*
 * Groups an ID with its list of TrackingItemValue entries; Values stays null until assigned.
 */
using System.Runtime.Serialization;
using System.Collections.Generic;

namespace RALVIDOR.Flowster.Administration.DataContracts
{
    [DataContract]
    public class TrackingItem
    {
        [DataMember]
        public int ID { get; set; }
        [DataMember]
        public List<TrackingItemValue> Values { get; set; }
    }
}
