namespace GaldaLor.Filer.Vserver.Nameservice {
    /// <summary>
    /// Clears the NIS client statistics.This API clears all of the information displayed by the
    ///  "vserver services nis-domain statistics show" command. This information includes the
    ///  cumulative received response time for each server and the number of error
    ///  responses received by the NIS client.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("nameservice-nis-statistics-clear")]
    public class NameserviceNisStatisticsClear : GaldaLor.NaApi<NameserviceNisStatisticsClearResult> {
        
        /// <summary>
        /// Each property below is a string, so a null one drops its element from the request
        /// instead of sending an empty value.
        /// </summary>
        private string NodeField;
        
        /// <summary>
        /// Node, server and vserver are separate elements, and the class requires no combination of
        /// them, so any subset can be sent.
        /// </summary>
        private string ServerField;
        
        private string VserverField;
        
        /// <summary>
        /// The name of the node where the process runs.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// NIS server
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("server")]
        public string Server {
            get {
                return this.ServerField;
            }
            set {
                this.ServerField = value;
            }
        }
        
        /// <summary>
        /// Vserver
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("vserver")]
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
