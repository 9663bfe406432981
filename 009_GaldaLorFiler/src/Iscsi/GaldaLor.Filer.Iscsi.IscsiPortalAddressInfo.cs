namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an IscsiPortalAddressInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "id": Portal group tag. Optional field.
    /// </para>
    /// <para>
    /// "inet-address": IP address. Optional field.
    /// </para>
    /// <para>
    /// "port": Port. Optional field.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-portal-address-info")]
    public partial class  IscsiPortalAddressInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<long> IdField;
        private string InetAddressField;
        private global::System.Nullable<long> PortField;
        #region Properties
        #region Id
        ///<summary>
        ///Gets/Sets Id
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("id")]
        public System.Nullable<long> Id  {
            // Id is the portal group tag, held as a nullable long. A reply without the element
            // leaves it untouched.
            get {
                return this.IdField;
            }
            set {
                this.IdField = value;
            }
        }
        #endregion
        
        #region InetAddress
        ///<summary>
        ///Gets/Sets InetAddress
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("inet-address")]
        public string InetAddress  {
            get {
                return this.InetAddressField;
            }
            set {
                this.InetAddressField = value;
            }
        }
        #endregion
        
        #region Port
        ///<summary>
        ///Gets/Sets Port
        ///</summary>
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public System.Nullable<long> Port  {
            // Port is a nullable long rather than a ushort, so nothing here checks it against the
            // 0 to 65535 range.
            get {
                return this.PortField;
            }
            set {
                this.PortField = value;
            }
        }
        #endregion
        #endregion
    }
}
