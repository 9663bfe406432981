/*
 * Maps the fc-config-adapter-enable request, which names an adapter and a node as two string
 * elements, and its empty results reply for XmlSerializer.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Fc {

    [XmlRoot("fc-config-adapter-enable")]
    public partial class FcConfigAdapterEnable : NaApi<FcConfigAdapterEnableResult> {
        private string AdapterNameField;
        private string NodeNameField;

        [XmlElement("adapter-name")]
        public string AdapterName {
            get {
                return this.AdapterNameField;
            }
            set {
                this.AdapterNameField = value;
            }
        }

        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }

    /// <summary>
    /// Adds no members beyond what ApiResult provides; it exists so NaApi has a reply type to name.
    /// </summary>
    [XmlRoot("results")]
    public class FcConfigAdapterEnableResult : ApiResult {
    }
}
