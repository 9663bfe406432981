/*
 * Reply to the client statistics request: a client-info string plus three nested statistics
 * objects. Each is read from its own element and left null when that element is absent. The four
 * members are independent, so any subset may be present.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class NfsStatsGetClientStatsResult : ApiResult {
        
        
        /// <summary>
        /// Kept as an unparsed string taken directly from &lt;client-info&gt;.
        /// </summary>
        private string ClientInfoField;
        
        /// <remarks/>
        [XmlElement("client-info")]
        public string ClientInfo {
            get {
                return this.ClientInfoField;
            }
            set {
                this.ClientInfoField = value;
            }
        }

        /// <summary>
        /// Filled only when &lt;nfs-stats&gt; is present; its counters live in NfsStatsInfo.
        /// </summary>
        private NfsStatsInfo NfsStatsField;
        
        /// <remarks/>
        [XmlElement("nfs-stats")]
        public NfsStatsInfo NfsStats {
            get {
                return this.NfsStatsField;
            }
            set {
                this.NfsStatsField = value;
            }
        }
        
        /// <summary>
        /// Null unless the reply carries &lt;rpc-stats&gt;.
        /// </summary>
        private RpcStatsInfo RpcStatsField;
        
        /// <remarks/>
        [XmlElement("rpc-stats")]
        public RpcStatsInfo RpcStats {
            get {
                return this.RpcStatsField;
            }
            set {
                this.RpcStatsField = value;
            }
        }
        
        /// <summary>
        /// Read from &lt;tcp-flowcontrol-stats&gt; independently of the other two statistics
        /// objects.
        /// </summary>
        private TcpFlowcontrolStatsInfo TcpFlowcontrolStatsField;
        
        /// <remarks/>
        [XmlElement("tcp-flowcontrol-stats")]
        public TcpFlowcontrolStatsInfo TcpFlowcontrolStats {
            get {
                return this.TcpFlowcontrolStatsField;
            }
            set {
                this.TcpFlowcontrolStatsField = value;
            }
        }
    }
}
