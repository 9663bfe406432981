namespace GaldaLor.Filer.Cluster.StorageDisk {
    using global::System;
    using global::System.Diagnostics;
    using global::System.Xml.Serialization;
    using global::System.Collections;
    using global::System.Xml.Schema;
    using global::System.ComponentModel;
    using global::System.Collections.Generic;
    using global::System.Xml;
    using GaldaLor;
    
    
    /// <summary>
    ///Information about self-encrypting disk (SED).
    ///<para>Attributes: Non-creatable, Non-modifiable</para>
    ///</summary>
    [XmlRoot("storage-sed-info")]
    public partial class StorageSedInfo : NaSerializable {
        private string DataKeyIdField;
        private string FipsKeyIdField;
        private bool? IsPowerOnLockEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPowerOnLockEnabledSpecified;
        private bool? IsSedField;
        private string ProtectionModeField;
        /// <summary>
        ///Data authentication key.
        ///</summary>
        [XmlElement("data-key-id")]
        public string DataKeyId {
            get {
                return this.DataKeyIdField;
            }
            set {
                this.DataKeyIdField = value;
            }
        }
        
        /// <summary>
        ///FIPS authentication key of the SED.
        ///</summary>
        [XmlElement("fips-key-id")]
        public string FipsKeyId {
            get {
                return this.FipsKeyIdField;
            }
            set {
                this.FipsKeyIdField = value;
            }
        }
        
        /// <summary>
        ///Specifies whether the power-on lock state is enabled on SED.
        ///</summary>
        [XmlElement("is-power-on-lock-enabled")]
        public bool? IsPowerOnLockEnabled {
            // Nullable flag: null means the reply gave no value, which is distinct from false.
            get {
                return this.IsPowerOnLockEnabledField;
            }
            set {
                this.IsPowerOnLockEnabledField = value;
                // Setting this marks is-power-on-lock-enabled as specified.
                this.IsPowerOnLockEnabledSpecified = true;
            }
        }
        
        /// <summary>
        ///Specifies whether the disk is a SED.
        ///</summary>
        [XmlElement("is-sed")]
        public bool? IsSed {
            get {
                // This is a nullable flag. Treat null as unknown rather than as "not a SED".
                return this.IsSedField;
            }
            set {
                this.IsSedField = value;
            }
        }
        
        /// <summary>
        ///Protection mode of the SED disk.
        ///</summary>
        [XmlElement("protection-mode")]
        public string ProtectionMode {
            // The protection mode is a free-form string that this class does not check.
            get {
                return this.ProtectionModeField;
            }
            set {
                this.ProtectionModeField = value;
            }
        }
    }
}
