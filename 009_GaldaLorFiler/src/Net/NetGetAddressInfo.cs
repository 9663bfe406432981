using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    [XmlRoot("net-get-address-info")]
    public partial class NetGetAddressInfo : NaApi<NetGetAddressInfoResult> {
        private HostInfo HostInfoField;
        [XmlElement("host-info")]
        public HostInfo HostInfo {
            get {
                return HostInfoField;
            }
            set {
                HostInfoField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class NetGetAddressInfoResult : ApiResult {
        private NetAddressInfo[] HostResultField;
        /// <summary>
        /// Each match comes back as a net-address-info item under host-result. The array is null
        /// when that wrapper is missing.
        /// </summary>
        [XmlArray("host-result")]
        [XmlArrayItem("net-address-info")]
        public NetAddressInfo[] HostResult {
            get {
                return HostResultField;
            }
            set {
                HostResultField = value;
            }
        }
    }
}
