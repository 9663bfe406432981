/*
 * Request serialized as <nfs-stats-get-client-stats> with a single <host> string. Its base type
 * names NfsStatsGetClientStatsResult as the reply.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    /// <summary>
    /// Get client statistics information.
    /// </summary>
    [XmlRoot("nfs-stats-get-client-stats")]
    public partial class NfsStatsGetClientStats : NaApi<NfsStatsGetClientStatsResult> {
        
        
        private string HostField;
        
        /// <remarks/>
        [XmlElement("host")]
        public string Host {
            get {
                return this.HostField;
            }
            set {
                this.HostField = value;
            }
        }
    }
}
