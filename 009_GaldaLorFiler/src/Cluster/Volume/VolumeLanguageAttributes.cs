namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// Language configuration of a volume
    /// </summary>
    [XmlRoot("volume-language-attributes")]
    public partial class VolumeLanguageAttributes : NaSerializable {
        private bool? IsConvertUcodeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConvertUcodeEnabledSpecified;
        private bool? IsCreateUcodeEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCreateUcodeEnabledSpecified;
        private string LanguageField;
        private string LanguageCodeField;
        private string NfsCharacterSetField;
        private string OemCharacterSetField;
        /// <summary>
        /// If "true", files are converted during access
        ///                     to match the character set encoding specified with
        ///                     <language-code> or <language>.
        /// </summary>
        [XmlElement("is-convert-ucode-enabled")]
        public bool? IsConvertUcodeEnabled {
            // Null means the reply did not carry this element, or that the caller left it out of a
            // request.
            get {
                return this.IsConvertUcodeEnabledField;
            }
            set {
                this.IsConvertUcodeEnabledField = value;
                // Any assignment, including null, marks the element as specified.
                this.IsConvertUcodeEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// If value is not 'false', new files are
        /// always created with character set encoding that is specified with
        /// <language-code> or <language>. And if value is
        /// 'ntfs', new files are always created with
        /// Unicode character set encoding.
        /// </summary>
        [XmlElement("is-create-ucode-enabled")]
        public bool? IsCreateUcodeEnabled {
            // Nullable, so leaving it unassigned keeps the element out of the XML.
            get {
                return this.IsCreateUcodeEnabledField;
            }
            set {
                this.IsCreateUcodeEnabledField = value;
                this.IsCreateUcodeEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Cluster mode equivalent for 7-mode
        ///                 "language".
        /// </summary>
        [XmlElement("language")]
        public string Language {
            // Language and LanguageCode are separate elements, and nothing here keeps them
            // consistent with each other.
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
        
        /// <summary>
        /// Specifies the language used to
        ///                     determine the character set encoding of a
        ///                     volume.
        ///                     Cluster-mode equivalent for
        ///                     "language-code". Possible value
        ///                     can be obtained from the
        ///                     'volume-language-codes' output element
        ///                     from 'system-cli' API with command as
        ///                     "vol lang".
        /// </summary>
        [XmlElement("language-code")]
        public string LanguageCode {
            // Stored as plain text. A code not in the server's list is not rejected on the client.
            get {
                return this.LanguageCodeField;
            }
            set {
                this.LanguageCodeField = value;
            }
        }
        
        /// <summary>
        /// Cluster mode equivalent for 7-mode
        ///                     "nfs_character_set". Possible
        ///                     values are listed as value of
        ///                     'nfs-character-set-enums' element
        ///                     of 'volume-language-attributes' system API.
        /// </summary>
        [XmlElement("nfs-character-set")]
        public string NfsCharacterSet {
            // The allowed values come from the server's enumeration and are not checked here.
            get {
                return this.NfsCharacterSetField;
            }
            set {
                this.NfsCharacterSetField = value;
            }
        }
        
        /// <summary>
        /// Cluster mode equivalent for 7-mode
        ///                     "oem_character_set". Possible
        ///                     values are listed as value of
        ///                     'oem-character-set-enums' element
        ///                     of 'volume-language-attributes' system API.
        /// </summary>
        [XmlElement("oem-character-set")]
        public string OemCharacterSet {
            // Like NfsCharacterSet, this is a plain string with no client-side check against the
            // allowed values.
            get {
                return this.OemCharacterSetField;
            }
            set {
                this.OemCharacterSetField = value;
            }
        }
    }
}
