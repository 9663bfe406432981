/*
 * Holds one zone member entry for an FCP adapter as an XML-serializable record under the
 * fcp-adapter-zone-member-info root. String members map directly to elements. Each of the four
 * numeric members pairs a nullable value with a public bool flag whose name ends in Specified.
 * XmlSerializer reads that flag to decide whether to write the matching element, and sets it when
 * the element appears during reading, so the flag and the value travel together. Every numeric
 * setter raises its flag, so assigning any value, null included, marks that element as present.
 */
namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an FcpAdapterZoneMemberInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "domain-id": Domain id
    /// </para>
    /// <para>
    /// "fabric-port-name": Fabric port name
    /// </para>
    /// <para>
    /// "node-name": Node name
    /// </para>
    /// <para>
    /// "port": Topology port number
    /// </para>
    /// <para>
    /// "port-id": Port id
    /// </para>
    /// <para>
    /// "port-name": Port name
    /// </para>
    /// <para>
    /// "zone-member-type": Zone member type
    /// </para>
    /// <para>
    /// "zone-member-value": Zone member value
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-zone-member-info")]
    public partial class  FcpAdapterZoneMemberInfo : GaldaLor.NaSerializable {
        private global::System.Nullable<long> DomainIdField;
        /// <summary>
        /// Marked XmlIgnore so it is never written as an element of its own; it only gates whether
        /// domain-id is emitted. Setting DomainId turns it on, and nothing in this class turns it
        /// back off, so a caller who wants the element dropped again must clear the flag by hand.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DomainIdSpecified;
        private string FabricPortNameField;
        private string NodeNameField;
        /// <summary>
        /// Port and PortId are separate elements of different widths: port is read as a 64-bit
        /// long, while port-id below is read as a 32-bit int.
        /// </summary>
        private global::System.Nullable<long> PortField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortSpecified;
        private global::System.Nullable<int> PortIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PortIdSpecified;
        private string PortNameField;
        private string ZoneMemberTypeField;
        private global::System.Nullable<long> ZoneMemberValueField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ZoneMemberValueSpecified;
        #region Properties
        #region DomainId
        ///<summary>
        ///Gets/Sets DomainId
        ///</summary>
        [System.Xml.Serialization.XmlElement("domain-id")]
        public System.Nullable<long> DomainId  {
            get {
                return this.DomainIdField;
            }
            set {
                this.DomainIdField = value;
                // Raising the flag here keeps DomainIdSpecified in step with the value, so callers
                // need not set it themselves. Without this line, a value assigned in code would be
                // left out of the serialized XML.
                this.DomainIdSpecified = true;
            }
        }
        #endregion
        
        #region FabricPortName
        ///<summary>
        ///Gets/Sets FabricPortName
        ///</summary>
        [System.Xml.Serialization.XmlElement("fabric-port-name")]
        public string FabricPortName  {
            get {
                return this.FabricPortNameField;
            }
            set {
                this.FabricPortNameField = value;
            }
        }
        #endregion
        
        #region NodeName
        ///<summary>
        ///Gets/Sets NodeName
        ///</summary>
        [System.Xml.Serialization.XmlElement("node-name")]
        public string NodeName  {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        #endregion
        
        #region Port
        ///<summary>
        ///Gets/Sets Port
        ///</summary>
        [System.Xml.Serialization.XmlElement("port")]
        public System.Nullable<long> Port  {
            get {
                return this.PortField;
            }
            set {
                this.PortField = value;
                this.PortSpecified = true;
            }
        }
        #endregion
        
        #region PortId
        ///<summary>
        ///Gets/Sets PortId
        ///</summary>
        [System.Xml.Serialization.XmlElement("port-id")]
        public System.Nullable<int> PortId  {
            get {
                return this.PortIdField;
            }
            set {
                this.PortIdField = value;
                this.PortIdSpecified = true;
            }
        }
        #endregion
        
        #region PortName
        ///<summary>
        ///Gets/Sets PortName
        ///</summary>
        [System.Xml.Serialization.XmlElement("port-name")]
        public string PortName  {
            get {
                return this.PortNameField;
            }
            set {
                this.PortNameField = value;
            }
        }
        #endregion
        
        #region ZoneMemberType
        ///<summary>
        ///Gets/Sets ZoneMemberType
        ///</summary>
        [System.Xml.Serialization.XmlElement("zone-member-type")]
        public string ZoneMemberType  {
            get {
                return this.ZoneMemberTypeField;
            }
            set {
                this.ZoneMemberTypeField = value;
            }
        }
        #endregion
        
        #region ZoneMemberValue
        ///<summary>
        ///Gets/Sets ZoneMemberValue
        ///</summary>
        [System.Xml.Serialization.XmlElement("zone-member-value")]
        public System.Nullable<long> ZoneMemberValue  {
            get {
                return this.ZoneMemberValueField;
            }
            set {
                this.ZoneMemberValueField = value;
                // Works like the other numeric setters: after ZoneMemberValue = 5 the flag is true
                // and zone-member-value is written. Assigning null still leaves the flag true.
                this.ZoneMemberValueSpecified = true;
            }
        }
        #endregion
        #endregion
    }
}
