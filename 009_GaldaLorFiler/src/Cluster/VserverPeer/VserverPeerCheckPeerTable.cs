namespace GaldaLor.Filer.Cluster.VserverPeer {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Finds all the peer entries and checks if their connection is proper.
    ///Note: Once this Zapi is executed, it could take some time before the connectivity error is cleared from the
    ///Vserver-to-Vserver connection after the physical connectivity is restored.
    ///</summary>
    [XmlRoot("vserver-peer-check-peer-table")]
    public partial class VserverPeerCheckPeerTable : NaApi<VserverPeerCheckPeerTableResult> {
        private bool? SendEmsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SendEmsSpecified;
        
        /// <summary>
        ///Send ems event for all peer which failed the connection test. Default=true.
        ///</summary>
        [XmlElement("send-ems")]
        public bool? SendEms {
            get {
                return this.SendEmsField;
            }
            set {
                // Left unassigned, the default of true applies. Assigning false marks the element
                // specified and suppresses EMS events for failed peers. A connectivity error can
                // persist for some time after the physical link is restored.
                this.SendEmsField = value;
                this.SendEmsSpecified = true;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>vserver-peer-check-peer-table</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class VserverPeerCheckPeerTableResult : ApiResult {
    }
}
