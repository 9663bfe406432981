/*
 * Serializable record of space figures for one aggregate, with a per-volume breakdown as a nested
 * array. It derives from NaSerializable rather than NaApi, so it has no paired result type.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Aggr
{
    using System = global::System;
    [XmlRoot("aggr-space-info")]
    public partial class AggrSpaceInfo : NaSerializable
    {
        /// <summary>
        /// Backing field and flag for SizeBssmNvlogUsed. XmlSerializer writes that element only
        /// while the XmlIgnore'd Specified flag is true. The setter raises the flag on any
        /// assignment, null included, and never lowers it. Callers who need to drop the element
        /// again must clear the public flag themselves.
        /// </summary>
        private global::System.Nullable<decimal> SizeBssmNvlogUsedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeBssmNvlogUsedSpecified;
        [XmlElement("aggregate-name")]
        public String AggregateName { get; set; }

        [XmlElement("size-asis-used")]
        public System.Nullable<decimal> SizeAsisUsed { get; set; }

        [XmlElement("size-bssm-nvlog-used")]
        public System.Nullable<decimal> SizeBssmNvlogUsed
        {
            get { return SizeBssmNvlogUsedField; }
            set
            {
                SizeBssmNvlogUsedField = value;
                SizeBssmNvlogUsedSpecified = true;
            }
        }

        [XmlElement("size-free")]
        public System.Nullable<decimal> SizeFree { get; set; }

        [XmlElement("size-image-backup-used")]
        public System.Nullable<decimal> SizeImageBackupUsed { get; set; }

        [XmlElement("size-metadata")]
        public System.Nullable<decimal> SizeMetadata { get; set; }

        [XmlElement("size-nominal")]
        public System.Nullable<decimal> SizeNominal { get; set; }

        [XmlElement("size-snap-used")]
        public System.Nullable<decimal> SizeSnapUsed { get; set; }

        [XmlElement("size-used")]
        public System.Nullable<decimal> SizeUsed { get; set; }

        [XmlElement("size-volume-allocated")]
        public System.Nullable<decimal> SizeVolumeAllocated { get; set; }

        [XmlElement("size-volume-used")]
        public System.Nullable<decimal> SizeVolumeUsed { get; set; }

        [XmlElement("volume-count")]
        public System.Nullable<decimal> VolumeCount { get; set; }

        /// <summary>
        /// An absent volumes element leaves this null. Each child volume-space-info element becomes
        /// one array entry.
        /// </summary>
        [XmlArray("volumes")]
        [XmlArrayItem("volume-space-info")]
        public VolumeSpaceInfo[] Volumes { get; set; }

    }
}
