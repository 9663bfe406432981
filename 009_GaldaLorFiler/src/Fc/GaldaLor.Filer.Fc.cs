/*
 * Models one request that sends an adapter name and a type string under the
 * "fc-config-set-adapter-fc-type" root element. Its generic argument pairs it with a result class
 * that adds no members to its base. XmlSerializer maps each property to the child element named in
 * its attribute.
 */
namespace GaldaLor.Filer.Fc {
    [global::System.Xml.Serialization.XmlRootAttribute("fc-config-set-adapter-fc-type")]
    public partial class FcConfigSetAdapterFcType : global::GaldaLor.NaApi<FcConfigSetAdapterFcTypeResult> {
        private string AdapterNameField;
        private string FcTypeField;
        [global::System.Xml.Serialization.XmlElementAttribute("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("fc-type")]
        public string FcType {
            get {
                return this.FcTypeField;
            }
            set {
                this.FcTypeField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FcConfigSetAdapterFcTypeResult : global::GaldaLor.ApiResult {
    }
}
