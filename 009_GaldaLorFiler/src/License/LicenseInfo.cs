namespace GaldaLor.Filer.License
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("license-info", Namespace="", IsNullable=false)]
    public partial class LicenseInfo : NaSerializable {
        private string CodeField;
        private long? CountField;
        private long? ExpirationTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ExpirationTimestampSpecified;
        private long? InstallationTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InstallationTimestampSpecified;
        private bool? IsAutoEnabledField;
        private bool? IsDemoField;
        private bool? IsExpiredField;
        private bool? IsLicensedField;
        private bool? IsSiteField;
        private long? LengthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LengthSpecified;
        private long? NodeCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NodeCountSpecified;
        private string[] PackageListField;
        private string PlatformField;
        private string ServiceField;
        private long? StorageCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StorageCountSpecified;
        [XmlElement("code", typeof(string))]
        public  string Code {  get { return this.CodeField; } set { this.CodeField = value; } }
        [XmlElement("count", typeof(long?))]
        public  long? Count { 
            get { return this.CountField; }
            set { this.CountField = value; }
        }
        [XmlElement("expiration-timestamp", typeof(long?))]
        public  long? ExpirationTimestamp { 
            get { return this.ExpirationTimestampField; }
            set { this.ExpirationTimestampField = value; ExpirationTimestampSpecified = true; }
        }
        [XmlElement("installation-timestamp", typeof(long?))]
        public  long? InstallationTimestamp { 
            get { return this.InstallationTimestampField; }
            set { this.InstallationTimestampField = value; InstallationTimestampSpecified = true; }
        }
        [XmlElement("is-auto-enabled", typeof(bool?))]
        public  bool? IsAutoEnabled { 
            get { return this.IsAutoEnabledField; }
            set { this.IsAutoEnabledField = value; }
        }
        [XmlElement("is-demo", typeof(bool?))]
        public  bool? IsDemo { 
            get { return this.IsDemoField; }
            set { this.IsDemoField = value; }
        }
        [XmlElement("is-expired", typeof(bool?))]
        public  bool? IsExpired { 
            get { return this.IsExpiredField; }
            set { this.IsExpiredField = value; }
        }
        [XmlElement("is-licensed", typeof(bool?))]
        public  bool? IsLicensed { 
            get { return this.IsLicensedField; }
            set { this.IsLicensedField = value; }
        }
        [XmlElement("is-site", typeof(bool?))]
        public  bool? IsSite { 
            get { return this.IsSiteField; }
            set { this.IsSiteField = value; }
        }
        [XmlElement("length", typeof(long?))]
        public  long? Length { 
            get { return this.LengthField; }
            set { this.LengthField = value; LengthSpecified = true; }
        }
        [XmlElement("node-count", typeof(long?))]
        public  long? NodeCount { 
            get { return this.NodeCountField; }
            set { this.NodeCountField = value; NodeCountSpecified = true; }
        }
        [XmlArray("package-list")]
        [XmlArrayItem("package-master", typeof(string), IsNullable=false)]
        public  string[] PackageList {  get { return this.PackageListField; } set { this.PackageListField = value; } }
        [XmlElement("platform", typeof(string))]
        public  string Platform {  get { return this.PlatformField; } set { this.PlatformField = value; } }
        [XmlElement("service", typeof(string))]
        public  string Service {  get { return this.ServiceField; } set { this.ServiceField = value; } }
        [XmlElement("storage-count", typeof(long?))]
        public  long? StorageCount { 
            get { return this.StorageCountField; }
            set { this.StorageCountField = value; StorageCountSpecified = true; }
        }
    }
}
