namespace GaldaLor.Filer.Net {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an NetAddressInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "address-info-family": NetAddressInfo address family returned by <a href='GaldaLor.Filer.Net.NetResolveHost.html'>NetResolveHost</a> API.* Optional field.
    /// </para>
    /// <para>
    /// "address-info-flags": NetAddressInfo flags returned by <a href='GaldaLor.Filer.Net.NetResolveHost.html'>NetResolveHost</a> API.* Deprecated.  Value is always set to 0.* Optional field.
    /// </para>
    /// <para>
    /// "address-info-socket-type": NetAddressInfo socket type returned by <a href='GaldaLor.Filer.Net.NetResolveHost.html'>NetResolveHost</a> API.* Optional field.
    /// </para>
    /// <para>
    /// "address-info-transport-protocol": NetAddressInfo transport protocol returned by <a href='GaldaLor.Filer.Net.NetResolveHost.html'>NetResolveHost</a> API.* Optional field.
    /// </para>
    /// <para>
    /// "canonical-name": Canonical Name returned by <a href='GaldaLor.Filer.Net.NetResolveHost.html'>NetResolveHost</a> API.* Optional field.
    /// </para>
    /// <para>
    /// "ip-address": IP Address returned by <a href='GaldaLor.Filer.Net.NetResolveHost.html'>NetResolveHost</a> API.* Required field.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("net-address-info")]
    public partial class  NetAddressInfo : GaldaLor.NaSerializable {
        private string AddressInfoFamilyField;
        private string[] AddressInfoFlagsField;
        private string AddressInfoSocketTypeField;
        private string AddressInfoTransportProtocolField;
        private string CanonicalNameField;
        private string IpAddressField;
        #region Properties
        #region AddressInfoFamily
        ///<summary>
        ///Gets/Sets AddressInfoFamily
        ///</summary>
        [System.Xml.Serialization.XmlElement("address-info-family")]
        public string AddressInfoFamily  {
            // Held as a string, so the family arrives exactly as the system spells it. Neither
            // accessor parses it or checks its range.
            get {
                return this.AddressInfoFamilyField;
            }
            set {
                this.AddressInfoFamilyField = value;
            }
        }
        #endregion
        #region AddressInfoFlags
        ///<summary>
        ///Gets/Sets AddressInfoFlags
        ///</summary>
        [System.Xml.Serialization.XmlArray("address-info-flags")]
        [System.Xml.Serialization.XmlArrayItem("address-info-flag")]
        public string[] AddressInfoFlags  {
            // Flags arrive as an address-info-flags wrapper with one address-info-flag element per
            // entry, each kept as one string. A null array leaves the wrapper out when serialized,
            // while an empty array writes an empty wrapper. Check for null before reading Length.
            get {
                return this.AddressInfoFlagsField;
            }
            set {
                this.AddressInfoFlagsField = value;
            }
        }
        #endregion
        #region AddressInfoSocketType
        ///<summary>
        ///Gets/Sets AddressInfoSocketType
        ///</summary>
        [System.Xml.Serialization.XmlElement("address-info-socket-type")]
        public string AddressInfoSocketType  {
            get {
                return this.AddressInfoSocketTypeField;
            }
            set {
                this.AddressInfoSocketTypeField = value;
            }
        }
        #endregion
        #region AddressInfoTransportProtocol
        ///<summary>
        ///Gets/Sets AddressInfoTransportProtocol
        ///</summary>
        [System.Xml.Serialization.XmlElement("address-info-transport-protocol")]
        public string AddressInfoTransportProtocol  {
            // Socket type and transport protocol are kept as plain text, so no mapping to numeric
            // protocol codes happens in this type.
            get {
                return this.AddressInfoTransportProtocolField;
            }
            set {
                this.AddressInfoTransportProtocolField = value;
            }
        }
        #endregion
        #region CanonicalName
        ///<summary>
        ///Gets/Sets CanonicalName
        ///</summary>
        [System.Xml.Serialization.XmlElement("canonical-name")]
        public string CanonicalName  {
            get {
                return this.CanonicalNameField;
            }
            set {
                this.CanonicalNameField = value;
            }
        }
        #endregion
        #region IpAddress
        ///<summary>
        ///Gets/Sets IpAddress
        ///</summary>
        [System.Xml.Serialization.XmlElement("ip-address")]
        public string IpAddress  {
            // The address is kept as text, so IPv4 and IPv6 forms pass through unchanged. Nothing
            // here validates the format.
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
        #endregion
        #endregion
    }
}
