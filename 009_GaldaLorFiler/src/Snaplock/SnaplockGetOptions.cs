/*
 * Request and response pair for snaplock-get-options: the request names a volume and an option,
 * and the results element is read back as a single option-value string. The value is kept as raw
 * text with no conversion, so callers parse it themselves.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock
{
    [XmlRoot("snaplock-get-options", Namespace = "")]
    public partial class SnaplockGetOptions : NaApi<SnaplockGetOptionsResult>
    {
        private string OptionField;
        private string VolumeField;
        [XmlElement("option", Namespace = "")]
        public string Option
        {
            get { return OptionField; }
            set { OptionField = value;  }
        }
        [XmlElement("volume", Namespace = "")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value;  }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public partial class SnaplockGetOptionsResult : ApiResult
    {
        /// <summary>
        /// Null when the response carries no option-value element.
        /// </summary>
        private string OptionValueField;
        [XmlElement("option-value", Namespace = "")]
        public string OptionValue
        {
            get { return OptionValueField; }
            set { OptionValueField = value;  }
        }
    }
}
