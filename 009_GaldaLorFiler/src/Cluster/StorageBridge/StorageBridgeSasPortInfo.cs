using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageBridge
{
    /// <summary>
    /// SAS Port Information
    /// </summary>
    [XmlRoot(ElementName = "storage-bridge-sas-port-info")]
    public partial class StorageBridgeSasPortInfo : global::GaldaLor.NaSerializable
    {
        private string AdministrativeStateField;
        private string DataRateCapabilityField;
        private long? IndexField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
        private string NegotiatedDataRateField;
        private string OperationalStateField;
        private string Phy1OperationalStateField;
        private string Phy2OperationalStateField;
        private string Phy3OperationalStateField;
        private string Phy4OperationalStateField;
        private string SasPortWwnField;
        /// <summary>
        /// Administrative state of the SAS port
        /// </summary>
        [XmlElement("administrative-state")]
        public string AdministrativeState
        {
            // The states are kept as reply text, and no set of values is enforced here.
            get { return AdministrativeStateField; }
            set { AdministrativeStateField = value; }
        }

        /// <summary>
        /// Data rate capability of the SAS port. The value is one of:
        ///"1.5", "3", "6"
        /// </summary>
        [XmlElement("data-rate-capability")]
        public string DataRateCapability
        {
            // Kept as a string because 1.5 is not an integer. Compare it as text, or parse it with
            // the invariant culture so a comma-decimal culture does not misread it.
            get { return DataRateCapabilityField; }
            set { DataRateCapabilityField = value; }
        }

        /// <summary>
        /// Index of the SAS port
        /// </summary>
        [XmlElement("index")]
        public long? Index
        {
            get { return IndexField; }
            // The setter also sets IndexSpecified, so any assignment writes the index element.
            set { IndexField = value; IndexSpecified = true; }
        }

        /// <summary>
        /// Negotiated data rate of the SAS port. The value is one of:
        /// "1.5", "3", "6".
        /// </summary>
        [XmlElement("negotiated-data-rate")]
        public string NegotiatedDataRate
        {
            // This uses the same strings as DataRateCapability, so a plain string comparison shows
            // whether the link runs below what the port supports.
            get { return NegotiatedDataRateField; }
            set { NegotiatedDataRateField = value; }
        }

        /// <summary>
        /// Operational state of the SAS port
        /// </summary>
        [XmlElement("operational-state")]
        public string OperationalState
        {
            get { return OperationalStateField; }
            set { OperationalStateField = value; }
        }

        /// <summary>
        /// Operational State of SAS Phy 1 in the SAS port
        /// </summary>
        [XmlElement("phy1-operational-state")]
        public string Phy1OperationalState
        {
            // Phy1 to Phy4 are four separate members, not a list. Any further phy would need its
            // own member and element name.
            get { return Phy1OperationalStateField; }
            set { Phy1OperationalStateField = value; }
        }

        /// <summary>
        /// Operational State of SAS Phy 2 in the SAS port
        /// </summary>
        [XmlElement("phy2-operational-state")]
        public string Phy2OperationalState
        {
            get { return Phy2OperationalStateField; }
            set { Phy2OperationalStateField = value; }
        }

        /// <summary>
        /// Operational State of SAS Phy 3 in the SAS port
        /// </summary>
        [XmlElement("phy3-operational-state")]
        public string Phy3OperationalState
        {
            get { return Phy3OperationalStateField; }
            set { Phy3OperationalStateField = value; }
        }

        /// <summary>
        /// Operational State of SAS Phy 4 in the SAS port
        /// </summary>
        [XmlElement("phy4-operational-state")]
        public string Phy4OperationalState
        {
            get { return Phy4OperationalStateField; }
            set { Phy4OperationalStateField = value; }
        }

        /// <summary>
        /// SAS port WWN
        /// </summary>
        [XmlElement("sas-port-wwn")]
        public string SasPortWwn
        {
            get { return SasPortWwnField; }
            set { SasPortWwnField = value; }
        }
    }
}
