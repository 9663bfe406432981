/*
 * Pairs a parameterless options-list-info request with a result holding the options array, which
 * is read from option-info items inside an options wrapper.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Options {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("options-list-info", Namespace="", IsNullable=false)]
    public class OptionsListInfo : NaApi<OptionsListInfoResult> {
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class OptionsListInfoResult : ApiResult {
        /// <summary>
        /// Null if the reply omits the options wrapper, and zero-length if the wrapper holds no
        /// option-info items; check both before iterating.
        /// </summary>
        private OptionInfo[] OptionsField;
        [System.Xml.Serialization.XmlArrayAttribute("options", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("option-info", Namespace="")]
        public OptionInfo[] Options
        {
            get { return OptionsField; }
            set { OptionsField = value; }
        }
    }
}
