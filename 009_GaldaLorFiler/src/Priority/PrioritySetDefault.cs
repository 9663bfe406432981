using System.Xml.Serialization;

namespace GaldaLor.Filer.Priority {
    [XmlRoot("priority-set-default")]
    public partial class PrioritySetDefault : NaApi<PrioritySetDefaultResult> {
        private long? LevelField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LevelSpecified;
        private long? NvlogLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NvlogLimitSpecified;
        private long? SystemField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SystemSpecified;
        private long? SystemReadLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SystemReadLimitSpecified;
        private long? UserReadLimitField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool UserReadLimitSpecified;
        /// <summary>
        /// Every setter raises its Specified flag, so only the settings a caller assigns go into
        /// the request. Untouched settings are absent, not zero.
        /// </summary>
        [XmlElement("level")]
        public long? Level {
            get {
                return LevelField;
            }
            set {
                LevelField = value;
                LevelSpecified = true;
            }
        }
        [XmlElement("nvlog-limit")]
        public long? NvlogLimit {
            get {
                return NvlogLimitField;
            }
            set {
                NvlogLimitField = value;
                NvlogLimitSpecified = true;
            }
        }
        /// <summary>
        /// A property named System hides the System namespace inside this class. Code added here
        /// must write global::System to reach that namespace.
        /// </summary>
        [XmlElement("system")]
        public long? System {
            get {
                return SystemField;
            }
            set {
                SystemField = value;
                SystemSpecified = true;
            }
        }
        [XmlElement("system-read-limit")]
        public long? SystemReadLimit {
            get {
                return SystemReadLimitField;
            }
            set {
                SystemReadLimitField = value;
                SystemReadLimitSpecified = true;
            }
        }
        [XmlElement("user-read-limit")]
        public long? UserReadLimit {
            get {
                return UserReadLimitField;
            }
            set {
                UserReadLimitField = value;
                UserReadLimitSpecified = true;
            }
        }
    }

    [XmlRoot("results")]
    public class PrioritySetDefaultResult : ApiResult {
    }
}
