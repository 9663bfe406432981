namespace GaldaLor.Filer.Quota {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("quota-resize", Namespace="", IsNullable=false)]
    public partial class QuotaResize : GaldaLor.NaApi<GaldaLor.Filer.Quota.QuotaResizeResult> {
        private string VolumeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class QuotaResizeResult : GaldaLor.ApiResult {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("quota-modify-entry", Namespace="", IsNullable=false)]
    public partial class QuotaModifyEntry : GaldaLor.NaApi<GaldaLor.Filer.Quota.QuotaModifyEntryResult> {
        private string DiskLimitField;
        private string FileLimitField;
        private string QtreeField;
        private string QuotaTargetField;
        private string QuotaTypeField;
        private string SoftDiskLimitField;
        private string SoftFileLimitField;
        private string ThresholdField;
        private string VolumeField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("disk-limit")]
        public string DiskLimit {
            get {
                return this.DiskLimitField;
            }
            set {
                this.DiskLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("file-limit")]
        public string FileLimit {
            get {
                return this.FileLimitField;
            }
            set {
                this.FileLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("qtree")]
        public string Qtree {
            get {
                return this.QtreeField;
            }
            set {
                this.QtreeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("quota-target")]
        public string QuotaTarget {
            get {
                return this.QuotaTargetField;
            }
            set {
                this.QuotaTargetField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("quota-type")]
        public string QuotaType {
            get {
                return this.QuotaTypeField;
            }
            set {
                this.QuotaTypeField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("soft-disk-limit")]
        public string SoftDiskLimit {
            get {
                return this.SoftDiskLimitField;
            }
            set {
                this.SoftDiskLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("soft-file-limit")]
        public string SoftFileLimit {
            get {
                return this.SoftFileLimitField;
            }
            set {
                this.SoftFileLimitField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("threshold")]
        public string Threshold {
            get {
                return this.ThresholdField;
            }
            set {
                this.ThresholdField = value;
            }
        }
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class QuotaModifyEntryResult : GaldaLor.ApiResult {
    }
}
