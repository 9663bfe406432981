/*
 * Maps a <disk-shared-info> element. It holds a wrapped list of SharedAggregateInfo entries; text
 * for checksum type, copy destination, partitioning type and storage pool; eight nullable bool
 * status flags; and three nullable int percentages. Each of the eleven value-type members has a
 * Specified flag that its setter raises, and XmlSerializer writes such an element only when its
 * flag is true.
 */
namespace GaldaLor.Filer.Cluster.StorageDisk {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("disk-shared-info")]
    public partial class DiskSharedInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// Read from &lt;shared-aggregate-info&gt; children of &lt;aggregate-list&gt;. A reply
        /// without the wrapper leaves it null.
        /// </summary>
        private GaldaLor.Filer.Cluster.StorageDisk.SharedAggregateInfo[] AggregateListField;
        /// <summary>
        /// The checksum type is kept as text, so no fixed set of values is enforced.
        /// </summary>
        private string ChecksumTypeField;
        /// <summary>
        /// The cluster name of the copy destination is kept apart from CopyDestinationName below.
        /// Each is omitted when null.
        /// </summary>
        private string CopyDestinationClusterNameField;
        /// <summary>
        /// The destination name is text. A null value is not written.
        /// </summary>
        private string CopyDestinationNameField;
        /// <summary>
        /// A nullable int percentage. Nothing here limits it to 0 through 100, so any int the XML
        /// holds is accepted.
        /// </summary>
        private global::System.Nullable<int> CopyPercentCompleteField;
        /// <summary>
        /// Raised by the CopyPercentComplete setter. CopyPercentComplete = 40 gives
        /// &lt;copy-percent-complete&gt;40&lt;/copy-percent-complete&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CopyPercentCompleteSpecified;
        /// <summary>
        /// Each nullable bool below starts null and its flag starts false, so a fresh object writes
        /// none of these status elements.
        /// </summary>
        private global::System.Nullable<bool> IsMediaScrubbingField;
        /// <summary>
        /// Controls &lt;is-media-scrubbing&gt; output and is set when that element is read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMediaScrubbingSpecified;
        /// <summary>
        /// A nullable bool, so three states exist: null, false and true. Only the flag decides
        /// whether the element is written.
        /// </summary>
        private global::System.Nullable<bool> IsOfflineField;
        /// <summary>
        /// Paired with IsOffline. Reset it to false to stop writing &lt;is-offline&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
        private global::System.Nullable<bool> IsPrefailedField;
        /// <summary>
        /// Raised on any IsPrefailed assignment, including null.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrefailedSpecified;
        private global::System.Nullable<bool> IsReconstructingField;
        /// <summary>
        /// Set when &lt;is-reconstructing&gt; is read or IsReconstructing is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReconstructingSpecified;
        private global::System.Nullable<bool> IsReplacingField;
        /// <summary>
        /// The same rule holds for &lt;is-replacing&gt;: a true flag means the element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReplacingSpecified;
        private global::System.Nullable<bool> IsSparecoreField;
        /// <summary>
        /// Governs &lt;is-sparecore&gt;. Nothing in this class clears it once raised.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSparecoreSpecified;
        private global::System.Nullable<bool> IsZeroedField;
        /// <summary>
        /// Independent of IsZeroingSpecified, so &lt;is-zeroed&gt; and &lt;is-zeroing&gt; can each
        /// be present or absent on their own.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroedSpecified;
        private global::System.Nullable<bool> IsZeroingField;
        /// <summary>
        /// Controls &lt;is-zeroing&gt;. IsZeroing = true writes
        /// &lt;is-zeroing&gt;true&lt;/is-zeroing&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroingSpecified;
        /// <summary>
        /// The partitioning type stays free text. A null value omits it.
        /// </summary>
        private string PartitioningTypeField;
        /// <summary>
        /// Another nullable int percentage with its own flag. A reply without
        /// &lt;reconstruct-percent-complete&gt; leaves it null, not 0.
        /// </summary>
        private global::System.Nullable<int> ReconstructPercentCompleteField;
        /// <summary>
        /// Starts false, so &lt;reconstruct-percent-complete&gt; is left out of the output until a
        /// value is assigned or read.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReconstructPercentCompleteSpecified;
        /// <summary>
        /// The storage pool name is text. A null value omits &lt;storage-pool&gt;.
        /// </summary>
        private string StoragePoolField;
        /// <summary>
        /// A nullable int percentage for zeroing, with no range check in this class.
        /// </summary>
        private global::System.Nullable<int> ZeroingPercentCompleteField;
        /// <summary>
        /// ZeroingPercentComplete = 75 stores 75 and raises this flag, producing
        /// &lt;zeroing-percent-complete&gt;75&lt;/zeroing-percent-complete&gt;.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ZeroingPercentCompleteSpecified;
        
        /// <summary>
        /// Two attribute names shape this list. Renaming either one stops entries from being read.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("aggregate-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("shared-aggregate-info")]
        public GaldaLor.Filer.Cluster.StorageDisk.SharedAggregateInfo[] AggregateList {
            get {
                return this.AggregateListField;
            }
            set {
                this.AggregateListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("checksum-type")]
        public string ChecksumType {
            get {
                return this.ChecksumTypeField;
            }
            set {
                this.ChecksumTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("copy-destination-cluster-name")]
        public string CopyDestinationClusterName {
            get {
                return this.CopyDestinationClusterNameField;
            }
            set {
                this.CopyDestinationClusterNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("copy-destination-name")]
        public string CopyDestinationName {
            get {
                return this.CopyDestinationNameField;
            }
            set {
                this.CopyDestinationNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("copy-percent-complete")]
        public System.Nullable<int> CopyPercentComplete {
            get {
                return this.CopyPercentCompleteField;
            }
            set {
                this.CopyPercentCompleteField = value;
                this.CopyPercentCompleteSpecified = true;
            }
        }

        
        [System.Xml.Serialization.XmlElementAttribute("is-media-scrubbing")]
        public System.Nullable<bool> IsMediaScrubbing {
            get {
                return this.IsMediaScrubbingField;
            }
            set {
                this.IsMediaScrubbingField = value;
                this.IsMediaScrubbingSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("is-offline")]
        public System.Nullable<bool> IsOffline {
            get {
                return this.IsOfflineField;
            }
            set {
                this.IsOfflineField = value;
                this.IsOfflineSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("is-prefailed")]
        public System.Nullable<bool> IsPrefailed {
            get {
                return this.IsPrefailedField;
            }
            set {
                this.IsPrefailedField = value;
                this.IsPrefailedSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("is-reconstructing")]
        public System.Nullable<bool> IsReconstructing {
            get {
                return this.IsReconstructingField;
            }
            set {
                this.IsReconstructingField = value;
                this.IsReconstructingSpecified = true;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("is-replacing")]
        public System.Nullable<bool> IsReplacing {
            get {
                return this.IsReplacingField;
            }
            set {
                this.IsReplacingField = value;
                this.IsReplacingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-sparecore")]
        public System.Nullable<bool> IsSparecore {
            get {
                return this.IsSparecoreField;
            }
            set {
                this.IsSparecoreField = value;
                this.IsSparecoreSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-zeroed")]
        public System.Nullable<bool> IsZeroed {
            get {
                return this.IsZeroedField;
            }
            set {
                this.IsZeroedField = value;
                this.IsZeroedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-zeroing")]
        public System.Nullable<bool> IsZeroing {
            get {
                return this.IsZeroingField;
            }
            set {
                this.IsZeroingField = value;
                this.IsZeroingSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("partitioning-type")]
        public string PartitioningType {
            get {
                return this.PartitioningTypeField;
            }
            set {
                this.PartitioningTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reconstruct-percent-complete")]
        public System.Nullable<int> ReconstructPercentComplete {
            get {
                return this.ReconstructPercentCompleteField;
            }
            set {
                this.ReconstructPercentCompleteField = value;
                // Any assignment raises ReconstructPercentCompleteSpecified, even a null one.
                this.ReconstructPercentCompleteSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("storage-pool")]
        public string StoragePool {
            get {
                return this.StoragePoolField;
            }
            set {
                this.StoragePoolField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("zeroing-percent-complete")]
        public System.Nullable<int> ZeroingPercentComplete {
            get {
                return this.ZeroingPercentCompleteField;
            }
            set {
                this.ZeroingPercentCompleteField = value;
                this.ZeroingPercentCompleteSpecified = true;
            }
        }
    }
}
