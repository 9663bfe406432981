/*
 * Reply of the fpolicy-extensions-list-info call, read from a results element into two arrays of
 * ExtensionListInfo, one for the exclude-extensions wrapper and one for the include-extensions
 * wrapper. The class does no merging or checking of its own, so callers read each list as the
 * serializer built it.
 */
using GaldaLor.Filer.Fpolicy;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy
{
    [XmlRoot("results")]
    public partial class FpolicyExtensionsListInfoResult : ApiResult
    {
        /// <summary>
        /// Stays null when the reply lacks the exclude-extensions wrapper; each extension-list-info
        /// child becomes one entry.
        /// </summary>
        private ExtensionListInfo[] ExcludeExtensionsField;
        private ExtensionListInfo[] IncludeExtensionsField;
        /// <summary>
        /// <para>Contains extensions configured for exclude list.</para>
        /// </summary>
        [XmlArrayItem("extension-list-info")]
        [XmlArray("exclude-extensions")]
        public ExtensionListInfo[] ExcludeExtensions
        {
            get
            {
                return ExcludeExtensionsField;
            }
            set
            {
                ExcludeExtensionsField = value;
            }
        }

        /// <summary>
        /// <para>Contains extensions configured for include list.</para>
        /// </summary>
        [XmlArray("include-extensions")]
        [XmlArrayItem("extension-list-info")]
        public ExtensionListInfo[] IncludeExtensions
        {
            get
            {
                return IncludeExtensionsField;
            }
            set
            {
                IncludeExtensionsField = value;
            }
        }
    }
}
