/*
 * Maps one storage pool to aggregate record to and from XML, each property reading and writing its
 * own backing field. Strings and the nullable count stay null when their elements are absent,
 * while UsedCapacity is a plain decimal that defaults to 0. Only AllocatedUnitCount has a
 * Specified flag controlling whether it is written.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StoragePool
{
    [XmlRoot("storage-pool-aggregate-info")]
    public partial class StoragePoolAggregateInfo : NaSerializable
    {
        private string AggregateField;
        private long? AllocatedUnitCountField;
        /// <summary>
        /// Stays false until the setter runs or the serializer reads allocated-unit-count; while it
        /// is false the element is omitted on output.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AllocatedUnitCountSpecified;
        private string NodeField;
        private string OriginalOwnerField;
        private string StoragePoolField;
        /// <summary>
        /// Non-nullable with no Specified flag, so used-capacity is always written, and a missing
        /// element reads back as 0, indistinguishable from a real zero.
        /// </summary>
        private decimal UsedCapacityField;

        /// <summary>
        /// <para>Aggregate</para>
        /// </summary>

        [XmlElement("aggregate")]
        public string Aggregate {
            get { return AggregateField; }
            set { AggregateField = value; }
        }
        
        /// <summary>
        /// <para>Allocated Unit Count</para>
        /// </summary>

        [XmlElement("allocated-unit-count")]
        public long? AllocatedUnitCount {
            get { return AllocatedUnitCountField; }
            // Assigning null still sets the flag, so the flag, not the value, decides presence.
            set { AllocatedUnitCountField = value; AllocatedUnitCountSpecified = true; }
        }
        
        /// <summary>
        /// <para>Node</para>
        /// </summary>

        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            set { NodeField = value; }
        }
        
        /// <summary>
        /// <para>The name of the node that won ownership of the storage pool
        /// after the ownership competition among the data
        /// controllers</para>
        /// </summary>

        [XmlElement("original-owner")]
        public string OriginalOwner {
            get { return OriginalOwnerField; }
            set { OriginalOwnerField = value; }
        }
        
        /// <summary>
        /// <para>Storage Pool</para>
        /// </summary>

        [XmlElement("storage-pool")]
        public string StoragePool {
            get { return StoragePoolField; }
            set { StoragePoolField = value; }
        }
        
        /// <summary>
        /// <para>Used Capacity</para>
        /// </summary>

        [XmlElement("used-capacity")]
        public decimal UsedCapacity {
            get { return UsedCapacityField; }
            set { UsedCapacityField = value; }
        }
        
    }
}
