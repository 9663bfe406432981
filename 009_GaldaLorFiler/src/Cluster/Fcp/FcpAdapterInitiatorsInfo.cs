/*
 * Holds an fcp-adapter-initiators-info record for XmlSerializer: adapter and vserver strings plus
 * a nested array of FcpConnectedInitiatorInfo entries, all as pass-through properties.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Fcp {

    [XmlRoot("fcp-adapter-initiators-info")]
    public partial class FcpAdapterInitiatorsInfo : NaSerializable {
        private string AdapterField;
        private FcpConnectedInitiatorInfo[] FcpConnectedInitiatorsField;
        private string VserverField;

        [XmlElement("adapter")]
        public string Adapter {
            get {
                return this.AdapterField;
            }
            set {
                this.AdapterField = value;
            }
        }

        /// <summary>
        /// Serialized as an fcp-connected-initiators wrapper with one fcp-connected-initiator-info
        /// child per entry. A null array leaves the wrapper out, while an empty array writes it
        /// with no children.
        /// </summary>
        [XmlArrayItem("fcp-connected-initiator-info")]
        [XmlArray("fcp-connected-initiators")]
        public FcpConnectedInitiatorInfo[] FcpConnectedInitiators {
            get {
                return this.FcpConnectedInitiatorsField;
            }
            set {
                this.FcpConnectedInitiatorsField = value;
            }
        }

        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
