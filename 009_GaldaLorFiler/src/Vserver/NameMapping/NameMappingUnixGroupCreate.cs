namespace GaldaLor.Filer.Vserver.NameMapping {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Adds a UNIX group's name and ID to storage virtual machine (SVM)
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("name-mapping-unix-group-create")]
    public partial class NameMappingUnixGroupCreate : GaldaLor.NaApi<NameMappingUnixGroupCreateResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        
        private System.Nullable<long> GroupIdField;
        
        private string GroupNameField;
        
        /// <summary>
        /// Decides whether the matching result's Result property gets filled with the new group
        /// record.
        /// </summary>
        private System.Nullable<bool> ReturnRecordField;
        
        /// <summary>
        /// ID of the UNIX group.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("group-id")]
        public System.Nullable<long> GroupId {
            get {
                return this.GroupIdField;
            }
            set {
                this.GroupIdField = value;
            }
        }
        
        /// <summary>
        /// Name of the UNIX group.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("group-name")]
        public string GroupName {
            get {
                return this.GroupNameField;
            }
            set {
                this.GroupNameField = value;
            }
        }
        
        /// <summary>
        /// If this element is present and has the value of 'true', then on successful invocation of this ZAPI, the output data will be included as though the name-mapping-unix-group-create-iter ZAPI had been invoked using this input. If not present or present but not 'true', no such output data will be given.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("return-record")]
        public System.Nullable<bool> ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                this.ReturnRecordField = value;
                // XmlSerializer checks a member named ReturnRecordSpecified before it writes
                // return-record. Any assignment sets that flag, including null, and nothing in
                // this class clears it.
                this.ReturnRecordSpecified = true;
            }
        }
    }
}
