namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// Language setting on this volume.
    /// </summary>
    [XmlRoot("volume-language-attributes")]
    public partial class VolumeLanguageAttributes : NaSerializable
    {
        
        /// <summary>
        /// <para>
        /// Is convert_ucode enabled.
        /// </para>
        /// </summary>
        [XmlElement("is-convert-ucode-enabled")]
        public bool? IsConvertUcodeEnabled
        {
            // A response record. Each nullable flag raises its Specified field on assignment, and
            // on read the field stays false when the element is missing.
            get { return IsConvertUcodeEnabledField; }
            set 
            { 
                IsConvertUcodeEnabledField = value;
                // Raised even for null. On read, a false value here means the flag was not
                // reported at all.
                IsConvertUcodeEnabledSpecified = true;
            }
        }
        protected bool? IsConvertUcodeEnabledField;
        /// <summary>
        /// Indicates whether the
        /// IsConvertUcodeEnabled element is specified in the instance XML.
        /// <para>
        /// Is convert_ucode enabled.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsConvertUcodeEnabledSpecified;
        
        /// <summary>
        /// <para>
        /// Is create_ucode enabled.
        /// </para>
        /// </summary>
        [XmlElement("is-create-ucode-enabled")]
        public bool? IsCreateUcodeEnabled
        {
            get { return IsCreateUcodeEnabledField; }
            set 
            { 
                IsCreateUcodeEnabledField = value;
                IsCreateUcodeEnabledSpecified = true;
            }
        }
        protected bool? IsCreateUcodeEnabledField;
        /// <summary>
        /// Indicates whether the
        /// IsCreateUcodeEnabled element is specified in the instance XML.
        /// <para>
        /// Is create_ucode enabled.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool IsCreateUcodeEnabledSpecified;
        
        /// <summary>
        /// <para>
        /// The volume's language code.
        /// </para>
        /// </summary>
        [XmlElement("language")]
        public string Language
        {
            // This is the volume's own language code. LanguageCode holds the matching value from
            // sys-get-info's language-code-map, so look that up rather than comparing the two
            // strings directly.
            get { return LanguageField; }
            set { LanguageField = value; }
        }
        protected string LanguageField;
        
        /// <summary>
        /// <para>
        /// value of sys-get-info's language-code-map/value for this volume's
        /// language
        /// </para>
        /// </summary>
        [XmlElement("language-code")]
        public string LanguageCode
        {
            // Null when the reply omits the element. It has no Specified flag.
            get { return LanguageCodeField; }
            set { LanguageCodeField = value; }
        }
        protected string LanguageCodeField;
        
        /// <summary>
        /// <para>
        /// Character set used for NFS on this volume.
        /// </para>
        /// </summary>
        [XmlElement("nfs-character-set")]
        public string NfsCharacterSet
        {
            // The NFS and OEM character sets can differ on one volume, so read each for its own
            // protocol.
            get { return NfsCharacterSetField; }
            set { NfsCharacterSetField = value; }
        }
        protected string NfsCharacterSetField;
        
        /// <summary>
        /// <para>
        /// Character set used for OEM protocols on this volume.
        /// </para>
        /// </summary>
        [XmlElement("oem-character-set")]
        public string OemCharacterSet
        {
            get { return OemCharacterSetField; }
            set { OemCharacterSetField = value; }
        }
        protected string OemCharacterSetField;
    }
}
