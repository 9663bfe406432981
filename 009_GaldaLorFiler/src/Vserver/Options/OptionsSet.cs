using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Options
{
    /// <summary>
    /// <b>options-set</b> is an API to modify the value of an option.
    /// </summary>
    [XmlRoot("options-set")]
    public partial class OptionsSet : NaApi<OptionsSetResult>
    {
        private string NameField;
        private string ValueField;
        /// <summary>
        /// Name of the option.
        /// </summary>
        [XmlElement("name")]
        public string Name
        {
            get { return NameField; }
            set { NameField = value; }
        }

        /// <summary>
        /// New value of option.
        /// </summary>
        [XmlElement("value")]
        public string Value
        {
            // Value is always text, so a numeric or on/off option value has to be formatted by the
            // caller before it is sent.
            get { return ValueField; }
            set { ValueField = value; }
        }
    }
}
