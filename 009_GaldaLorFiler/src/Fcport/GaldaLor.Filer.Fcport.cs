/*
 * Models a request carrying only an adapter name under the "fcport-set-offline" root, paired
 * through its generic argument with a result class whose "results" root adds no members; a null
 * name writes no "adapter-name" element.
 */
namespace GaldaLor.Filer.Fcport {
    [global::System.Xml.Serialization.XmlRootAttribute("fcport-set-offline")]
    public partial class FcportSetOffline : global::GaldaLor.NaApi<FcportSetOfflineResult> {
        private string AdapterNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FcportSetOfflineResult : global::GaldaLor.ApiResult {
    }
}
