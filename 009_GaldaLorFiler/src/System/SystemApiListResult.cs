/*
 * Holds the reply to system-api-list. XmlSerializer turns each system-api-info child of the apis
 * element into one SystemApiInfo in document order, and leaves the array null when apis is
 * missing.
 */
namespace GaldaLor.Filer.System {
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SystemApiListResult : global::GaldaLor.ApiResult {
        private SystemApiInfo[] ApisField;
        [global::System.Xml.Serialization.XmlArrayAttribute("apis")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("system-api-info")]
        public SystemApiInfo[] Apis {
            get {
                return this.ApisField;
            }
            set {
                this.ApisField = value;
            }
        }
    }
}
