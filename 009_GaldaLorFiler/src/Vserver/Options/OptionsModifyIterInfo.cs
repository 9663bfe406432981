namespace GaldaLor.Filer.Vserver.Options
{
    using global::System.Xml.Serialization;


    [XmlRoot("options-modify-iter-info")]
    public partial class OptionsModifyIterInfo : NaSerializable
    {
        private long? ErrorCodeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;

        /// <summary>
        /// <para>[attribute be Optional (Not required)] Numeric code indicating why the
        /// Vserver Options could not be updated.</para>
        /// </summary>
        [XmlElement("error-code")]
        public long? ErrorCode
        {
            get { return ErrorCodeField; }
            set
            {
                ErrorCodeField = value;
                // Assigning any value, null included, raises the flag. Code that writes
                // ErrorCodeField directly leaves the flag untouched, so the two can drift apart.
                ErrorCodeSpecified = true;
            }
        }
        
        [XmlElement("error-message")]
        public string ErrorMessage { get; set; }

        /// <summary>
        /// <para>[Required member of 'options-info'] Options Info.</para>
        /// </summary>
        [XmlElement("options-key")]
        public OptionInfo OptionsKey { get; set; }
    }
}
