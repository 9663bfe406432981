namespace GaldaLor.Filer.Nfs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Closes the iteration named by Tag. The result declares no members of its own.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("nfs-stats-top-clients-list-iter-end")]
    public class NfsStatsTopClientsListIterEnd : NaApi<NfsStatsTopClientsListIterEndResult> {
        
        private string tagField;

        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.tagField;
            }
            set {
                this.tagField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class NfsStatsTopClientsListIterEndResult : ApiResult {
    }
}
