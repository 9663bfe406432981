namespace GaldaLor.Filer.Fcp {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an FcpAdapterNameserverObjectInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "adapter": Adapter Number
    /// </para>
    /// <para>
    /// "class-service": Class of Service
    /// </para>
    /// <para>
    /// "fabric-port-name": Fabric Port Name
    /// </para>
    /// <para>
    /// "fc4-type": Fc4 Type
    /// </para>
    /// <para>
    /// "node-name": Node Name
    /// </para>
    /// <para>
    /// "port-id": Port ID
    /// </para>
    /// <para>
    /// "port-name": Port Name
    /// </para>
    /// <para>
    /// "port-type": Port Type
    /// </para>
    /// <para>
    /// "symbolic-node-name": Symbolic Node Name
    /// </para>
    /// <para>
    /// "symbolic-port-name": Symbolic Port Name
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("fcp-adapter-nameserver-object-info")]
    public partial class  FcpAdapterNameserverObjectInfo : GaldaLor.NaSerializable {
        private string AdapterField;
        private string ClassServiceField;
        private string FabricPortNameField;
        private string Fc4TypeField;
        private string NodeNameField;
        private global::System.Nullable<int> PortIdField;
        private string PortNameField;
        private string PortTypeField;
        private string SymbolicNodeNameField;
        private string SymbolicPortNameField;
        #region Properties
        #region Adapter
        ///<summary>
        ///Gets/Sets Adapter
        ///</summary>
        [System.Xml.Serialization.XmlElement("adapter")]
        public string Adapter  {
            // The adapter is held as text rather than a number, so its exact form is kept and
            // never parsed.
            get {
                return this.AdapterField;
            }
            set {
                this.AdapterField = value;
            }
        }
        #endregion
        #region ClassService
        ///<summary>
        ///Gets/Sets ClassService
        ///</summary>
        [System.Xml.Serialization.XmlElement("class-service")]
        public string ClassService  {
            get {
                return this.ClassServiceField;
            }
            set {
                this.ClassServiceField = value;
            }
        }
        #endregion
        #region FabricPortName
        ///<summary>
        ///Gets/Sets FabricPortName
        ///</summary>
        [System.Xml.Serialization.XmlElement("fabric-port-name")]
        public string FabricPortName  {
            // The fabric port name uses the same element name as in FcpAdapterZoneMemberInfo, so
            // the two can be matched as strings.
            get {
                return this.FabricPortNameField;
            }
            set {
                this.FabricPortNameField = value;
            }
        }
        #endregion
        #region Fc4Type
        ///<summary>
        ///Gets/Sets Fc4Type
        ///</summary>
        [System.Xml.Serialization.XmlElement("fc4-type")]
        public string Fc4Type  {
            // FC4 type and class of service are strings, so combined values stay in the form sent.
            // Nothing here splits them.
            get {
                return this.Fc4TypeField;
            }
            set {
                this.Fc4TypeField = value;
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
        #region PortId
        ///<summary>
        ///Gets/Sets PortId
        ///</summary>
        [System.Xml.Serialization.XmlElement("port-id")]
        public System.Nullable<int> PortId  {
            // PortId is a nullable int with no Specified flag, unlike the same-named member of
            // FcpAdapterZoneMemberInfo. Values above 2147483647 make deserialization fail with an
            // overflow.
            get {
                return this.PortIdField;
            }
            set {
                this.PortIdField = value;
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
        #region PortType
        ///<summary>
        ///Gets/Sets PortType
        ///</summary>
        [System.Xml.Serialization.XmlElement("port-type")]
        public string PortType  {
            // Port type is free text, and no check limits it to known port kinds.
            get {
                return this.PortTypeField;
            }
            set {
                this.PortTypeField = value;
            }
        }
        #endregion
        #region SymbolicNodeName
        ///<summary>
        ///Gets/Sets SymbolicNodeName
        ///</summary>
        [System.Xml.Serialization.XmlElement("symbolic-node-name")]
        public string SymbolicNodeName  {
            // Symbolic names are separate elements from NodeName and PortName and can differ from
            // them. Neither is derived from the other here.
            get {
                return this.SymbolicNodeNameField;
            }
            set {
                this.SymbolicNodeNameField = value;
            }
        }
        #endregion
        #region SymbolicPortName
        ///<summary>
        ///Gets/Sets SymbolicPortName
        ///</summary>
        [System.Xml.Serialization.XmlElement("symbolic-port-name")]
        public string SymbolicPortName  {
            get {
                return this.SymbolicPortNameField;
            }
            set {
                this.SymbolicPortNameField = value;
            }
        }
        #endregion
        #endregion
    }
}
