/*
 * Describes a shared disk as read from a disk-shared-info element: the aggregates that use it,
 * checksum and partitioning type, copy destination names and eight state flags. Each flag is a
 * bool? paired with a Specified field; the setter stores the value and then raises the flag, and
 * XmlSerializer consults that flag before emitting the element. The aggregate list is a wrapped
 * array of shared-aggregate-info children.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk
{
    [XmlRoot("disk-shared-info", Namespace = "")]
    public partial class DiskSharedInfo : NaSerializable
    {
        private SharedAggregateInfo[] AggregateListField;
        private string ChecksumTypeField;
        private string CopyDestinationClusterNameField;
        private string CopyDestinationNameField;
        private bool? IsMediaScrubbingField;
        /// <summary>
        /// Companion flag, hidden by XmlIgnore, that XmlSerializer checks through the property name
        /// plus Specified naming rule before writing is-media-scrubbing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMediaScrubbingSpecified;
        private bool? IsOfflineField;
        /// <summary>
        /// The remaining flag pairs follow the same rule: each Specified field controls output of
        /// the element named in its property's XmlElement attribute.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
        private bool? IsPrefailedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrefailedSpecified;
        private bool? IsReconstructingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReconstructingSpecified;
        private bool? IsReplacingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplacingSpecified;
        private bool? IsSparecoreField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSparecoreSpecified;
        private bool? IsZeroedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroedSpecified;
        private bool? IsZeroingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroingSpecified;
        private string PartitioningTypeField;
        /// <summary>
        /// Filled from an aggregate-list wrapper with one shared-aggregate-info child per entry;
        /// stays null when the wrapper is absent.
        /// </summary>
        [XmlArrayItem("shared-aggregate-info", Namespace = "")]
        [XmlArray("aggregate-list", Namespace = "")]
        public SharedAggregateInfo[] AggregateList    
        {
            get { return AggregateListField; }
            set { AggregateListField = value; }
        }
        [XmlElement("checksum-type", Namespace = "")]
        public string ChecksumType
        {
            get { return ChecksumTypeField; }
            set { ChecksumTypeField = value; }
        }
        [XmlElement("copy-destination-cluster-name", Namespace = "")]
        public string CopyDestinationClusterName
        {
            get { return CopyDestinationClusterNameField; }
            set { CopyDestinationClusterNameField = value; }
        }
        [XmlElement("copy-destination-name", Namespace = "")]
        public string CopyDestinationName
        {
            get { return CopyDestinationNameField; }
            set { CopyDestinationNameField = value; }
        }
        /// <summary>
        /// On read, the element text is parsed as xs:boolean, so true, false, 1 and 0 are accepted.
        /// </summary>
        [XmlElement("is-media-scrubbing", Namespace = "")]
        public bool? IsMediaScrubbing
        {
            get { return IsMediaScrubbingField; }
            set
            {
                IsMediaScrubbingField = value;
                // Raised on every assignment, so assigning null still marks the element for
                // output; clear IsMediaScrubbingSpecified directly to drop it.
                IsMediaScrubbingSpecified = true;
            }
        }
        /// <summary>
        /// During deserialization this setter runs only when is-offline is present, so the flag
        /// mirrors the input and a round-tripped object re-emits exactly the flags it received.
        /// </summary>
        [XmlElement("is-offline", Namespace = "")]
        public bool? IsOffline
        {
            get { return IsOfflineField; }
            set
            {
                IsOfflineField = value;
                // Same rule as IsMediaScrubbing.
                IsOfflineSpecified = true;
            }
        }
        [XmlElement("is-prefailed", Namespace = "")]
        public bool? IsPrefailed
        {
            get { return IsPrefailedField; }
            set
            {
                IsPrefailedField = value;
                // Same rule as IsMediaScrubbing.
                IsPrefailedSpecified = true;
            }
        }
        [XmlElement("is-reconstructing", Namespace = "")]
        public bool? IsReconstructing
        {
            get { return IsReconstructingField; }
            set
            {
                IsReconstructingField = value;
                // Same rule as IsMediaScrubbing.
                IsReconstructingSpecified = true;
            }
        }
        [XmlElement("is-replacing", Namespace = "")]
        public bool? IsReplacing
        {
            get { return IsReplacingField; }
            set
            {
                IsReplacingField = value;
                // Same rule as IsMediaScrubbing.
                IsReplacingSpecified = true;
            }
        }
        [XmlElement("is-sparecore", Namespace = "")]
        public bool? IsSparecore
        {
            get { return IsSparecoreField; }
            set
            {
                IsSparecoreField = value;
                // Same rule as IsMediaScrubbing.
                IsSparecoreSpecified = true;
            }
        }
        [XmlElement("is-zeroed", Namespace = "")]
        public bool? IsZeroed
        {
            get { return IsZeroedField; }
            set
            {
                IsZeroedField = value;
                // Same rule as IsMediaScrubbing.
                IsZeroedSpecified = true;
            }
        }
        [XmlElement("is-zeroing", Namespace = "")]
        public bool? IsZeroing
        {
            get { return IsZeroingField; }
            set
            {
                IsZeroingField = value;
                // Same rule as IsMediaScrubbing.
                IsZeroingSpecified = true;
            }
        }
        [XmlElement("partitioning-type", Namespace = "")]
        public string PartitioningType
        {
            get { return PartitioningTypeField; }
            set { PartitioningTypeField = value;  }
        }
    }
}
