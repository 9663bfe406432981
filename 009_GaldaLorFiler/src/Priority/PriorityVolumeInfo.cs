namespace GaldaLor.Filer.Priority
{
    using System = global::System;
    using System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.CodeDom.Compiler.GeneratedCodeAttribute("engine", "version0.1")]
    [System.SerializableAttribute()]
    [System.Diagnostics.DebuggerStepThroughAttribute()]
    [System.ComponentModel.DesignerCategoryAttribute("code")]
    [System.Xml.Serialization.XmlRootAttribute("priority-volume-info", Namespace="", IsNullable=false)]
    public partial class PriorityVolumeInfo : NaSerializable {
        private string CachePolicyField;
        private long? LevelField;
        private long? NvlogLimitField;
        private string ServiceField;
        private long? SystemField;
        private long? SystemReadLimitField;
        private long? UserReadLimitField;
        private string VolumeField;
        [XmlElement("cache-policy", typeof(string))]
        public  string CachePolicy {  get { return this.CachePolicyField; } set { this.CachePolicyField = value; } }
        [XmlElement("level", typeof(long?))]
        public  long? Level { 
            get { return this.LevelField; }
            set { this.LevelField = value; }
        }
        [XmlElement("nvlog-limit", typeof(long?))]
        public  long? NvlogLimit { 
            get { return this.NvlogLimitField; }
            set { this.NvlogLimitField = value; }
        }
        [XmlElement("service", typeof(string))]
        public  string Service {  get { return this.ServiceField; } set { this.ServiceField = value; } }
        [XmlElement("system", typeof(long?))]
        public  long? System { 
            get { return this.SystemField; }
            set { this.SystemField = value; }
        }
        [XmlElement("system-read-limit", typeof(long?))]
        public  long? SystemReadLimit { 
            get { return this.SystemReadLimitField; }
            set { this.SystemReadLimitField = value; }
        }
        [XmlElement("user-read-limit", typeof(long?))]
        public  long? UserReadLimit { 
            get { return this.UserReadLimitField; }
            set { this.UserReadLimitField = value; }
        }
        [XmlElement("volume", typeof(string))]
        public  string Volume {  get { return this.VolumeField; } set { this.VolumeField = value; } }
    }
}
