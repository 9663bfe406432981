namespace GaldaLor.Filer.Iscsi {
    using System = global::System;
    using global::System.Xml;
    using GaldaLor;
    
    /// <summary>
    /// Represents an IscsiConnectedInitiatorInfo
    /// <para>
    /// 
    /// </para>
    /// Contains the following elements: 
    /// <para>
    /// "initiator-name": Name of the initiator. Required field.
    /// </para>
    /// <para>
    /// "isid": ISID of the initiator. Optional field.
    /// </para>
    /// <para>
    /// "portal-group-id": Portal group id. Optional field.
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("iscsi-connected-initiator-info")]
    public partial class  IscsiConnectedInitiatorInfo : GaldaLor.NaSerializable {
        private string InitiatorNameField;
        private string IsidField;
        private global::System.Nullable<long> PortalGroupIdField;
        #region Properties
        #region InitiatorName
        ///<summary>
        ///Gets/Sets InitiatorName
        ///</summary>
        [System.Xml.Serialization.XmlElement("initiator-name")]
        public string InitiatorName  {
            get {
                return this.InitiatorNameField;
            }
            set {
                this.InitiatorNameField = value;
            }
        }
        #endregion
        
        #region Isid
        ///<summary>
        ///Gets/Sets Isid
        ///</summary>
        [System.Xml.Serialization.XmlElement("isid")]
        public string Isid  {
            // The ISID is kept as a string, so its text form is preserved exactly and never parsed
            // into a number.
            get {
                return this.IsidField;
            }
            set {
                this.IsidField = value;
            }
        }
        #endregion
        
        #region PortalGroupId
        ///<summary>
        ///Gets/Sets PortalGroupId
        ///</summary>
        [System.Xml.Serialization.XmlElement("portal-group-id")]
        public System.Nullable<long> PortalGroupId  {
            // The portal group id is a nullable long, the same type as IscsiPortalAddressInfo.Id,
            // so the two compare without conversion.
            get {
                return this.PortalGroupIdField;
            }
            set {
                this.PortalGroupIdField = value;
            }
        }
        #endregion
        #endregion
    }
}
