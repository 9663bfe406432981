/*
 * Maps a request that sends one tag string and whose result class declares no members, so a reply
 * yields only what the ApiResult base holds.
 */
namespace GaldaLor.Filer.Nfs {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("nfs-stats-top-clients-list-iter-end")]
    public class NfsStatsTopClientsListIterEnd : NaApi<NfsStatsTopClientsListIterEndResult> {
        
        private string tagField;

        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }

    /// <summary>
    /// With an empty body, the deserializer ignores any reply elements beyond those ApiResult maps.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NfsStatsTopClientsListIterEndResult : ApiResult {
    }
}
