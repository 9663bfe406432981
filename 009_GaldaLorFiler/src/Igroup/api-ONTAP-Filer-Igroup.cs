namespace GaldaLor.Filer.Igroup {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("igroup-lookup-lun", Namespace="", IsNullable=false)]
    public partial class IgroupLookupLun : GaldaLor.NaApi<GaldaLor.Filer.Igroup.IgroupLookupLunResult> {
        private string InitiatorGroupNameField;
        private global::System.Nullable<int> LunIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return this.InitiatorGroupNameField;
            }
            set {
                this.InitiatorGroupNameField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("lun-id")]
        public System.Nullable<int> LunId {
            get {
                return this.LunIdField;
            }
            set {
                this.LunIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class IgroupLookupLunResult : GaldaLor.ApiResult {
        private string PathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("path")]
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
