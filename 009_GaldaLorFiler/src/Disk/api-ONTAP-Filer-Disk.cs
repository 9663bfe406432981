namespace GaldaLor.Filer.Disk {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("disk-sanown-reassign", Namespace="", IsNullable=false)]
    public partial class DiskSanownReassign : GaldaLor.NaApi<GaldaLor.Filer.Disk.DiskSanownReassignResult> {
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private global::System.Nullable<long> NewOwnerIdField;
        private global::System.Nullable<long> OldOwnerIdField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("new-owner-id")]
        public System.Nullable<long> NewOwnerId {
            get {
                return this.NewOwnerIdField;
            }
            set {
                this.NewOwnerIdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("old-owner-id")]
        public System.Nullable<long> OldOwnerId {
            get {
                return this.OldOwnerIdField;
            }
            set {
                this.OldOwnerIdField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiskSanownReassignResult : GaldaLor.ApiResult {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("disk-fail", Namespace="", IsNullable=false)]
    public partial class DiskFail : GaldaLor.NaApi<GaldaLor.Filer.Disk.DiskFailResult> {
        private string DiskField;
        private global::System.Nullable<bool> IsImmediateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsImmediateSpecified;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("disk")]
        public string Disk {
            get {
                return this.DiskField;
            }
            set {
                this.DiskField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("is-immediate")]
        public System.Nullable<bool> IsImmediate {
            get {
                return this.IsImmediateField;
            }
            set {
                this.IsImmediateField = value;
                this.IsImmediateSpecified = true;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiskFailResult : GaldaLor.ApiResult {
    }
}
