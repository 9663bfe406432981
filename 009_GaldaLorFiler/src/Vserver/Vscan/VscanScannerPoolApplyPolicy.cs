/*
 * Request for vscan-scanner-pool-apply-policy, carrying a cluster, a scanner policy and a scanner
 * pool as strings. Any of them left null is omitted from the request XML, and no property
 * validates its value. The reply deserializes into VscanScannerPoolApplyPolicyResult, which has no
 * fields of its own.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vscan {
    [XmlRoot("vscan-scanner-pool-apply-policy")]
    public partial class VscanScannerPoolApplyPolicy : NaApi<VscanScannerPoolApplyPolicyResult> {
        private string ClusterField;
        private string ScannerPolicyField;
        private string ScannerPoolField;
        [XmlElement("cluster")]
        public string Cluster {
            get {
                return this.ClusterField;
            }
            set {
                this.ClusterField = value;
            }
        }

        [XmlElement("scanner-policy")]
        public string ScannerPolicy {
            get {
                return this.ScannerPolicyField;
            }
            set {
                this.ScannerPolicyField = value;
            }
        }

        [XmlElement("scanner-pool")]
        public string ScannerPool {
            get {
                return this.ScannerPoolField;
            }
            set {
                this.ScannerPoolField = value;
            }
        }
    }
}
