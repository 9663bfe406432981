/*
 * Defines a listing request with an optional hide-code switch and a result holding LicenseInfo
 * items. It also defines an add request that sends one code string and gets back an empty result.
 */
namespace GaldaLor.Filer.License {
    [global::System.Xml.Serialization.XmlRootAttribute("license-list-info")]
    public partial class LicenseListInfo : global::GaldaLor.NaApi<LicenseListInfoResult> {
        private global::System.Nullable<bool> HideCodeField;
        /// <summary>
        /// While this is false, "hide-code" is left out and the request carries no switch; the
        /// HideCode setter turns it on.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool HideCodeSpecified;
        [global::System.Xml.Serialization.XmlElementAttribute("hide-code")]
        public global::System.Nullable<bool> HideCode {
            get {
                return this.HideCodeField;
            }
            // Assigning false still sets HideCodeSpecified, so an explicit false is sent as
            // <hide-code>false</hide-code>; the setter never clears the flag.
            set {
                this.HideCodeField = value;
                this.HideCodeSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LicenseListInfoResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Filled from &lt;licenses&gt;&lt;license-info&gt;…&lt;/license-info&gt;&lt;/licenses&gt;;
        /// the property is null when the reply has no "licenses" element.
        /// </summary>
        private LicenseInfo[] LicensesField;
        [global::System.Xml.Serialization.XmlArrayAttribute("licenses")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("license-info")]
        public LicenseInfo[] Licenses {
            get {
                return this.LicensesField;
            }
            set {
                this.LicensesField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("license-add")]
    public partial class LicenseAdd : global::GaldaLor.NaApi<LicenseAddResult> {
        /// <summary>
        /// The code is sent exactly as given; no format or length check is made before
        /// serialization.
        /// </summary>
        private string CodeField;
        [global::System.Xml.Serialization.XmlElementAttribute("code")]
        public string Code {
            get {
                return this.CodeField;
            }
            set {
                this.CodeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class LicenseAddResult : global::GaldaLor.ApiResult {
    }
}
