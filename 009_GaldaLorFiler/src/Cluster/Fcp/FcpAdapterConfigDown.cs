/*
 * Maps the fcp-adapter-config-down request, whose only content is two strings, fcp-adapter and
 * node, and its empty results reply for XmlSerializer.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Fcp {

    [XmlRoot("fcp-adapter-config-down")]
    public partial class FcpAdapterConfigDown : NaApi<FcpAdapterConfigDownResult> {
        private string FcpAdapterField;
        private string NodeField;

        [XmlElement("fcp-adapter")]
        public string FcpAdapter {
            get {
                return this.FcpAdapterField;
            }
            set {
                this.FcpAdapterField = value;
            }
        }

        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
    }

    /// <summary>
    /// Declares no members of its own; the reply adds nothing beyond ApiResult.
    /// </summary>
    [XmlRoot("results")]
    public class FcpAdapterConfigDownResult : ApiResult {
    }
}
