/*
 * Defines the tape-mc-info-test-release request, which carries a device-id and a node-name
 * element, each omitted while its string is null. The reply type, TapeMcInfoTestReleaseResult, is
 * an empty results element. Nothing here checks that either string is set before the request is
 * used.
 */
namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    
    [global::System.Xml.Serialization.XmlRootAttribute("tape-mc-info-test-release")]
    public partial class TapeMcInfoTestRelease : global::GaldaLor.NaApi<TapeMcInfoTestReleaseResult>
    {
        private string DeviceIdField;
        private string NodeNameField;
        [global::System.Xml.Serialization.XmlElementAttribute("device-id")]
        public string DeviceId {
            get {
                return this.DeviceIdField;
            }
            set {
                this.DeviceIdField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }
}
