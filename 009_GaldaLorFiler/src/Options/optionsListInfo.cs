using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Options {
    /// <summary>
    /// No parameters of its own; the element name alone selects the call.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("options-list-info", Namespace="", IsNullable=false)]
    public class OptionsListInfo : NaApi<OptionsListInfoResult> {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class OptionsListInfoResult : ApiResult {
        private OptionInfo[] OptionsField;
        /// <summary>
        /// Read from option-info items inside an options wrapper.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("options", Namespace="")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("option-info", Namespace="")]
        public OptionInfo[] Options
        {
            get { return OptionsField; }
            set { OptionsField = value; }
        }
    }
}
