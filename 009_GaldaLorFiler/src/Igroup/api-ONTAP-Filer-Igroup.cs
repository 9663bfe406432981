namespace GaldaLor.Filer.Igroup {
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("igroup-lookup-lun", Namespace="", IsNullable=false)]
    public partial class IgroupLookupLun : GaldaLor.NaApi<GaldaLor.Filer.Igroup.IgroupLookupLunResult> {
        private string InitiatorGroupNameField;
        private global::System.Nullable<int> LunIdField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("lun-id")]
        public global::System.Nullable<int> LunId {
            get {
                return this.LunIdField;
            }
            set {
                this.LunIdField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IgroupLookupLunResult : GaldaLor.ApiResult {
        private string PathField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
