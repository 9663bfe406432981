/*
 * Holds one adapter's details as an XmlSerializer record. Most fields are plain auto-properties
 * mapped to child elements, and three of them nest further records or arrays of records. The two
 * phy-count properties store their values in private fields and raise a matching public Specified
 * flag on every assignment. XmlSerializer consults that flag before writing those elements and
 * sets it when reading them.
 */
using System.Xml.Serialization;
///
/// GaldaLor.Filer.StorageAdapter
///
namespace GaldaLor.Filer.StorageAdapter {
    ///
    /// adapter-sas-info
    ///
    [XmlRoot("adapter-sas-info")]
    public partial class AdapterSasInfo : NaSerializable {
        /// <summary>
        /// Private backing store for SasAdapterDisabledPhyCount; it is reached only through that
        /// property.
        /// </summary>
        private int? SasAdapterDisabledPhyCountField;
        /// <summary>
        /// Presence flag read by XmlSerializer. While it is false, sas-adapter-disabled-phy-count
        /// is omitted; XmlIgnore keeps the flag out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SasAdapterDisabledPhyCountSpecified;
        /// <summary>
        /// Private backing store for SasAdapterEnabledPhyCount.
        /// </summary>
        private int? SasAdapterEnabledPhyCountField;
        /// <summary>
        /// Starts false, so a fresh instance writes no sas-adapter-enabled-phy-count element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SasAdapterEnabledPhyCountSpecified;
        /// adapter-board-revision info
        [XmlElement("adapter-board-revision")]
        public string AdapterBoardRevision { get; set; }

        /// adapter-date-code info
        [XmlElement("adapter-date-code")]
        public string AdapterDateCode { get; set; }

        /// adapter-family info
        [XmlElement("adapter-family")]
        public string AdapterFamily { get; set; }

        /// adapter-manufacturer info
        [XmlElement("adapter-manufacturer")]
        public string AdapterManufacturer { get; set; }

        /// adapter-manufacturer-part-number info
        [XmlElement("adapter-manufacturer-part-number")]
        public string AdapterManufacturerPartNumber { get; set; }

        /// adapter-model info
        [XmlElement("adapter-model")]
        public string AdapterModel { get; set; }

        /// adapter-part-number info
        [XmlElement("adapter-part-number")]
        public string AdapterPartNumber { get; set; }

        /// adapter-serial-number info
        [XmlElement("adapter-serial-number")]
        public string AdapterSerialNumber { get; set; }

        /// adapter-slot info
        [XmlElement("adapter-slot")]
        public int? AdapterSlot { get; set; }

        /// adapter-state info
        [XmlElement("adapter-state")]
        public string AdapterState { get; set; }

        /// adapter-vendor info
        [XmlElement("adapter-vendor")]
        public string AdapterVendor { get; set; }

        /// base-wwn info
        [XmlElement("base-wwn")]
        public string BaseWwn { get; set; }

        /// firmware-rev info
        [XmlElement("firmware-rev")]
        public string FirmwareRev { get; set; }

        /// hardware-rev info
        [XmlElement("hardware-rev")]
        public string HardwareRev { get; set; }

        /// is-enabled info
        [XmlElement("is-enabled")]
        public bool? IsEnabled { get; set; }

        /// is-in-use info
        [XmlElement("is-in-use")]
        public bool? IsInUse { get; set; }

        /// is-redundant info
        [XmlElement("is-redundant")]
        public bool? IsRedundant { get; set; }

        /// sas-adapter-disabled-phy-count info
        [XmlElement("sas-adapter-disabled-phy-count")]
        public int? SasAdapterDisabledPhyCount {
            // Returns null both when never set and when set to null; the Specified flag
            // distinguishes the two.
            get { return SasAdapterDisabledPhyCountField; }
            // Example: assigning 0 stores 0 and sets the flag, so a zero count is written instead
            // of dropped. Nothing here clears the flag afterwards.
            set { SasAdapterDisabledPhyCountField = value; SasAdapterDisabledPhyCountSpecified = true; }
        }

        /// sas-adapter-enabled-phy-count info
        [XmlElement("sas-adapter-enabled-phy-count")]
        public int? SasAdapterEnabledPhyCount {
            get { return SasAdapterEnabledPhyCountField; }
            // Raises SasAdapterEnabledPhyCountSpecified on every assignment, including null.
            set { SasAdapterEnabledPhyCountField = value; SasAdapterEnabledPhyCountSpecified = true; }
        }

        /// sas-adapter-expander-phy-states info
        [XmlArray("sas-adapter-expander-phy-states")]
        [XmlArrayItem("sas-adapter-expander-phy-state-info")]
        public SasAdapterExpanderPhyStateInfo[] SasAdapterExpanderPhyStates { get; set; }

        /// sas-phy info
        [XmlArray("sas-phy")]
        [XmlArrayItem("phy-state-info")]
        public PhyStateInfo[] SasPhy { get; set; }

        /// sas-qsfp-cable info
        [XmlElement("sas-qsfp-cable")]
        public SasQsfpCableInfo SasQsfpCable { get; set; }
    }
}
