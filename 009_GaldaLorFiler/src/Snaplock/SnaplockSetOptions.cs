/*
 * Request for snaplock-set-options naming a volume, an option and the new option value, all as
 * strings, plus an optional do-it flag. OptionValue is sent as given, so any formatting has to
 * happen before assignment. The results type is empty.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot("snaplock-set-options", Namespace = "")]
    public partial class SnaplockSetOptions : NaApi<SnaplockSetOptionsResult>
    {
        private bool? DoItField;
        /// <summary>
        /// Checked by XmlSerializer before writing do-it; the DoIt setter raises it, and nothing
        /// shown here lowers it, so do-it is sent once DoIt has been assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DoItSpecified;
        private string OptionField;
        private string OptionValueField;
        private string VolumeField;
        [XmlElement("do-it", Namespace = "")]
        public bool? DoIt
        {
            get { return DoItField; }
            set
            {
                DoItField = value;
                DoItSpecified = true;
            }
        }
        [XmlElement("option", Namespace = "")]
        public string Option
        {
            get { return OptionField; }
            set { OptionField = value;  }
        }
        [XmlElement("option-value", Namespace = "")]
        public string OptionValue
        {
            get { return OptionValueField; }
            set { OptionValueField = value;  }
        }
        [XmlElement("volume", Namespace = "")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class SnaplockSetOptionsResult : ApiResult
    {
    }
}
