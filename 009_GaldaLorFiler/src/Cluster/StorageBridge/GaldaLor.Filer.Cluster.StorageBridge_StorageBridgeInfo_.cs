using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageBridge
{
    /// <summary>
    /// <para>The
    /// <code>storage-bridge-info</code>
    /// element is a container for
    /// information about a storage
    /// bridge.</para>
    ///</summary>
    [XmlRoot("storage-bridge-info")]
    public partial class StorageBridgeInfo : NaSerializable
    {
        private string AddressField;
        private string FirmwareVersionField;
        private bool? IsBeingMonitoredField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsBeingMonitoredSpecified;
        private string ModelField;
        private string NameField;
        private string SerialNumberField;
        private string StatusField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeConnectivityInfo[] StorageBridgeConnectivityListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeCoolingInfo StorageBridgeCoolingInfoField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeErrorInfo[] StorageBridgeErrorListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBrigeFcPortInfo[] StorageBridgeFcPortListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeFcPortSfpInfo[] StorageBridgeFcPortSfpListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeFcPortStatisticsInfo[] StorageBridgeFcPortStatisticsListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeSasPortInfo[] StorageBridgeSasPortListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeSasPortQsfpInfo[] StorageBridgeSasPortQsfpListField;
        private GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeSasPortStatisticsInfo[] StorageBridgeSasPortStatisticsListField;
        private string SymbolicNameField;
        private string VendorField;
        private string WwnField;
        /// <summary>
        /// <para>The storage bridge IP address.</para>
        ///</summary>
        [XmlElement("address")]
        public string Address
        {
            // Kept as plain text with no parsing here, so the address passes through in whatever
            // form the bridge reports.
            get { return AddressField; }
            set { AddressField = value; }
        }

        /// <summary>
        /// <para>The firmware version.</para>
        ///</summary>
        [XmlElement("firmware-version")]
        public string FirmwareVersion
        {
            get { return FirmwareVersionField; }
            set { FirmwareVersionField = value; }
        }

        /// <summary>
        /// <para>Whether the Controller is Actively
        /// Monitoring the Storage bridge. If it is true
        /// Controller is actively communicating with the
        /// storage bridge.</para>
        ///</summary>
        [XmlElement("is-being-monitored")]
        public bool? IsBeingMonitored
        {
            get { return IsBeingMonitoredField; }
            // Assignment also sets IsBeingMonitoredSpecified. When the element is missing from a
            // response, the setter is not called at all.
            set { IsBeingMonitoredField = value; IsBeingMonitoredSpecified = true;  }
        }

        /// <summary>
        /// <para>The storage bridge model.</para>
        ///</summary>
        [XmlElement("model")]
        public string Model
        {
            get { return ModelField; }
            set { ModelField = value; }
        }

        /// <summary>
        /// <para>The storage bridge name.</para>
        ///</summary>
        [XmlElement("name")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }

        /// <summary>
        /// <para>The Bridge manufacturer's serial number.</para>
        ///</summary>
        [XmlElement("serial-number")]
        public string SerialNumber
        {
            get { return SerialNumberField; }
            set { SerialNumberField = value; }
        }

        /// <summary>
        /// <para>The storage bridge status.</para>
        ///</summary>
        [XmlElement("status")]
        public string Status
        {
            get { return StatusField; }
            set { StatusField = value; }
        }

        /// <summary>
        /// <para>The list of connected devices.</para>
        ///</summary>
        [XmlArray("storage-bridge-connectivity-list")]
        [XmlArrayItem("storage-bridge-connectivity-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeConnectivityInfo[] StorageBridgeConnectivityList
        {
            // storage-bridge-connectivity-list holds one storage-bridge-connectivity-info child
            // per device. If the wrapper is absent the array is never assigned; an empty wrapper
            // gives zero entries.
            get { return StorageBridgeConnectivityListField; }
            set { StorageBridgeConnectivityListField = value; }
        }

        /// <summary>
        /// <para>The storage bridge cooling information.</para>
        ///</summary>
        [XmlElement("storage-bridge-cooling-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeCoolingInfo StorageBridgeCoolingInfo
        {
            get { return StorageBridgeCoolingInfoField; }
            // This is a single nested element, not a list, so at most one cooling block is read
            // per bridge.
            set { StorageBridgeCoolingInfoField = value; }
        }

        /// <summary>
        /// <para>The list of errors and warnings.</para>
        ///</summary>
        [XmlArray("storage-bridge-error-list")]
        [XmlArrayItem("storage-bridge-error-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeErrorInfo[] StorageBridgeErrorList
        {
            get { return StorageBridgeErrorListField; }
            set { StorageBridgeErrorListField = value; }
        }

        /// <summary>
        /// <para>The list of fibre channel ports information.</para>
        ///</summary>
        [XmlArray("storage-bridge-fc-port-list")]
        [XmlArrayItem("storage-brige-fc-port-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBrigeFcPortInfo[] StorageBridgeFcPortList
        {
            // XmlSerializer matches names exactly. The wrapper is storage-bridge-fc-port-list but
            // the item is storage-brige-fc-port-info, and the item name and the
            // StorageBrigeFcPortInfo type must stay spelled as written to keep matching.
            get { return StorageBridgeFcPortListField; }
            set { StorageBridgeFcPortListField = value; }
        }

        /// <summary>
        /// <para>The list of fibre channel port SFP DIAG data information.</para>
        ///</summary>
        [XmlArray("storage-bridge-fc-port-sfp-list")]
        [XmlArrayItem("storage-bridge-fc-port-sfp-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeFcPortSfpInfo[] StorageBridgeFcPortSfpList
        {
            // SFP data is a separate list from the FC port list, so the two arrays may differ in
            // length and neither is indexed by the other.
            get { return StorageBridgeFcPortSfpListField; }
            set { StorageBridgeFcPortSfpListField = value; }
        }

        /// <summary>
        /// <para>The list of fibre channel ports statistics information.</para>
        ///</summary>
        [XmlArray("storage-bridge-fc-port-statistics-list")]
        [XmlArrayItem("storage-bridge-fc-port-statistics-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeFcPortStatisticsInfo[] StorageBridgeFcPortStatisticsList
        {
            get { return StorageBridgeFcPortStatisticsListField; }
            set { StorageBridgeFcPortStatisticsListField = value; }
        }

        /// <summary>
        /// <para>The list of SAS ports information.</para>
        ///</summary>
        [XmlArray("storage-bridge-sas-port-list")]
        [XmlArrayItem("storage-bridge-sas-port-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeSasPortInfo[] StorageBridgeSasPortList
        {
            get { return StorageBridgeSasPortListField; }
            set { StorageBridgeSasPortListField = value; }
        }

        /// <summary>
        /// <para>The list of SAS port QSFP carrier diag data information.</para>
        ///</summary>
        [XmlArray("storage-bridge-sas-port-qsfp-list")]
        [XmlArrayItem("storage-bridge-sas-port-qsfp-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeSasPortQsfpInfo[] StorageBridgeSasPortQsfpList
        {
            // Same separation for SAS: the QSFP list and the SAS port list are read independently
            // of each other.
            get { return StorageBridgeSasPortQsfpListField; }
            set { StorageBridgeSasPortQsfpListField = value; }
        }

        /// <summary>
        /// <para>The list of SAS ports statistics information.</para>
        ///</summary>
        [XmlArray("storage-bridge-sas-port-statistics-list")]
        [XmlArrayItem("storage-bridge-sas-port-statistics-info")]
        public GaldaLor.Filer.Cluster.StorageBridge.StorageBridgeSasPortStatisticsInfo[] StorageBridgeSasPortStatisticsList
        {
            get { return StorageBridgeSasPortStatisticsListField; }
            set { StorageBridgeSasPortStatisticsListField = value; }
        }

        /// <summary>
        /// <para>The storage bridge symbolic name.</para>
        ///</summary>
        [XmlElement("symbolic-name")]
        public string SymbolicName
        {
            get { return SymbolicNameField; }
            set { SymbolicNameField = value; }
        }

        /// <summary>
        /// <para>The storage bridge manufacturer.</para>
        ///</summary>
        [XmlElement("vendor")]
        public string Vendor
        {
            get { return VendorField; }
            set { VendorField = value; }
        }

        /// <summary>
        /// <para>The storage bridge world wide name.</para>
        ///</summary>
        [XmlElement("wwn")]
        public string Wwn
        {
            // Kept as text, so compare world wide names as strings, in the form the bridge sends
            // them.
            get { return WwnField; }
            set { WwnField = value; }
        }
    }
}
