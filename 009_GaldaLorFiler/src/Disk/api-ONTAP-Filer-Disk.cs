namespace GaldaLor.Filer.Disk {
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("disk-sanown-reassign", Namespace="", IsNullable=false)]
    public partial class DiskSanownReassign : GaldaLor.NaApi<GaldaLor.Filer.Disk.DiskSanownReassignResult> {
        private global::System.Nullable<bool> ForceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private global::System.Nullable<long> NewOwnerIdField;
        private global::System.Nullable<long> OldOwnerIdField;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("force")]
        public global::System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("new-owner-id")]
        public global::System.Nullable<long> NewOwnerId {
            get {
                return this.NewOwnerIdField;
            }
            set {
                this.NewOwnerIdField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("old-owner-id")]
        public global::System.Nullable<long> OldOwnerId {
            get {
                return this.OldOwnerIdField;
            }
            set {
                this.OldOwnerIdField = value;
            }
        }
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiskSanownReassignResult : GaldaLor.ApiResult {
    }

    /// <remarks/>
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("disk-fail", Namespace="", IsNullable=false)]
    public partial class DiskFail : GaldaLor.NaApi<GaldaLor.Filer.Disk.DiskFailResult> {
        private string DiskField;
        private global::System.Nullable<bool> IsImmediateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsImmediateSpecified;
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("disk")]
        public string Disk {
            get {
                return this.DiskField;
            }
            set {
                this.DiskField = value;
            }
        }
        
        /// <remarks/>
        [global::System.Xml.Serialization.XmlElementAttribute("is-immediate")]
        public global::System.Nullable<bool> IsImmediate {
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
    [global::System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [global::System.SerializableAttribute()]
    [global::System.ComponentModel.DesignerCategoryAttribute("code")]
    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class DiskFailResult : GaldaLor.ApiResult {
    }
}
