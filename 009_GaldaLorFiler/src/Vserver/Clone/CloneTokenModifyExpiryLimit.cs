namespace GaldaLor.Filer.Vserver.Clone {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///This API modifies the Clone Reservation Expiry Limit.
    ///Each node has its own clone reservation expiry time.
    ///</summary>
    [XmlRoot("clone-token-modify-expiry-limit")]
    public partial class CloneTokenModifyExpiryLimit : NaApi<CloneTokenModifyExpiryLimitResult> {
        private string NodeField;
        private long? ReservationDurationLimitField;
        
        /// <summary>
        ///Specifies the node of the WAFL_ID whose clone reservation expiry limit is to be modified.<br></br>
        ///<br></br>
        ///If no node is specified, this API will modify the clone reservation expiry limit for all the available nodesin the
        ///cluster.
        ///</summary>
        [XmlElement("node")]
        public string Node {
            // A null node leaves the element out, and the new limit then applies to every
            // available node in the cluster, not just one.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        ///This specifies the clone reservation expiry limit that has to be set on the specified node in minutes.
        ///The allowed range of operation is between 10 mins and 32 bit maximum limit.
        ///</summary>
        [XmlElement("reservation-duration-limit")]
        public long? ReservationDurationLimit {
            // The limit is in minutes, with a minimum of 10. For example, 60 is one hour and 1440
            // is one day. The upper bound is the 32-bit maximum, far below the range of long.
            get {
                return this.ReservationDurationLimitField;
            }
            set {
                this.ReservationDurationLimitField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>clone-token-modify-expiry-limit</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CloneTokenModifyExpiryLimitResult : ApiResult {
    }
}
