/*
 * Spare-disk state read from a disk-spare-info element: five bool? status flags and a zeroing
 * completion percentage. Every property here uses the Specified pattern, so a newly constructed
 * instance serializes with no child elements. Each element appears only after its setter has run,
 * whether from code or from deserialization.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageDisk
{
    [XmlRoot("disk-spare-info", Namespace = "")]
    public partial class DiskSpareInfo : NaSerializable
    {
        private bool? IsMediaScrubbingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMediaScrubbingSpecified;
        private bool? IsOfflineField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOfflineSpecified;
        private bool? IsSparecoreField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSparecoreSpecified;
        private bool? IsZeroedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroedSpecified;
        private bool? IsZeroingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsZeroingSpecified;
        /// <summary>
        /// int? with no range check; any Int32 text, e.g. 150 or -1, is stored as given.
        /// </summary>
        private int? ZeroingPercentCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ZeroingPercentCompleteSpecified;
        [XmlElement("is-media-scrubbing", Namespace = "")]
        public bool? IsMediaScrubbing
        {
            get { return IsMediaScrubbingField; }
            set
            {
                IsMediaScrubbingField = value;
                // The same rule holds for each flag below: any assignment, null included, raises
                // its Specified field.
                IsMediaScrubbingSpecified = true;
            }
        }
        [XmlElement("is-offline", Namespace = "")]
        public bool? IsOffline
        {
            get { return IsOfflineField; }
            set
            {
                IsOfflineField = value;
                IsOfflineSpecified = true;
            }
        }
        [XmlElement("is-sparecore", Namespace = "")]
        public bool? IsSparecore
        {
            get { return IsSparecoreField; }
            set
            {
                IsSparecoreField = value;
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
                IsZeroingSpecified = true;
            }
        }
        [XmlElement("zeroing-percent-complete", Namespace = "")]
        public int? ZeroingPercentComplete
        {
            get { return ZeroingPercentCompleteField; }
            set
            {
                ZeroingPercentCompleteField = value;
                // Raised even when null is assigned; clear ZeroingPercentCompleteSpecified
                // directly to omit the element.
                ZeroingPercentCompleteSpecified = true;
            }
        }
    }
}
