namespace GaldaLor.Filer.File {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("file-truncate-file", Namespace="", IsNullable=false)]
    public partial class FileTruncateFile : GaldaLor.NaApi<GaldaLor.Filer.File.FileTruncateFileResult> {
        private string PathField;
        private global::System.Nullable<decimal> SizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
        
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

        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("size")]
        public System.Nullable<decimal> Size {
            get {
                return this.SizeField;
            }
            set {
                this.SizeField = value;
                this.SizeSpecified = true;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class FileTruncateFileResult : GaldaLor.ApiResult {
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("file-read-symlink", Namespace="", IsNullable=false)]
    public partial class FileReadSymlink : GaldaLor.NaApi<GaldaLor.Filer.File.FileReadSymlinkResult> {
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class FileReadSymlinkResult : GaldaLor.ApiResult {
        private string SymlinkField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlElementAttribute("symlink")]
        public string Symlink {
            get {
                return this.SymlinkField;
            }
            set {
                this.SymlinkField = value;
            }
        }
    }

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("file-punch-hole", Namespace="", IsNullable=false)]
    public partial class FilePunchHole : GaldaLor.NaApi<GaldaLor.Filer.File.FilePunchHoleResult> {
        private GaldaLor.Filer.File.HoleRangeInfo[] HoleInfoField;
        private string PathField;
        
        /// <remarks/>
        [System.Xml.Serialization.XmlArrayAttribute("hole-info")]
        [System.Xml.Serialization.XmlArrayItemAttribute("hole-range-info")]
        public GaldaLor.Filer.File.HoleRangeInfo[] HoleInfo {
            get {
                return this.HoleInfoField;
            }
            set {
                this.HoleInfoField = value;
            }
        }
        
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

    /// <remarks/>
    [System.CodeDom.Compiler.GeneratedCodeAttribute("xsd", "2.0.50727.3038")]
    [System.SerializableAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class FilePunchHoleResult : GaldaLor.ApiResult {
    }
}
