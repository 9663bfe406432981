namespace GaldaLor.Filer.Cluster.Clone {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Allows the administrator to modify the expiry limit for an existing clone token
    /// which is currently in use or unused. Both in-use tokens and unused tokens can be
    /// modified using token-modify-expiry-limit API. If a clone token is in-use then this
    /// API is used to extend the expiry limit of the in-use token. Since unused tokens
    /// can also be modified using this API, it can be used to extend the clone token reservation
    /// limit.This API can also be used to modify the expiry limit of a clone token for a
    /// given node.
    /// 
    /// For instance, there are two clone tokens: token1 with 1 hour of expiry limit reserved
    /// for node1 and token2 with 2 hours of expiry limit reserved for node2. To extend
    /// the expiry limit of token1 by 1 hour for node1, clone-token-modify-expiry-limit
    /// API must be called on token1 with optional argument value node1 and reservation-duration-limit
    /// as 2 hours respectively; to extend the expiry limit of token2 by 1 hour for node2,
    /// this API must be called on token2 with optional argument value node2 and reservation-duration-limit
    /// as 3 hours respectively.
    /// 
    /// If the API returns an error then this indicates that the system is running low on
    /// clones or the token's parent volume does not have enough space.
    /// </summary>
    [XmlRoot("clone-token-modify-expiry-limit")]
    public partial class CloneTokenModifyExpiryLimit : NaApi<CloneTokenModifyExpiryLimitResult> {
        private string NodeField;
        private global::System.Nullable<long> ReservationDurationLimitField;
        
        /// <summary>
        /// Name of the node for which we are interested to modify the existing token. This
        /// is an optional element
        /// </summary>
        [XmlElement("node")]
        public string Node {
            // This is optional. A null node is left out of the request, so the token is modified
            // without naming a node.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Maximum lifetime in hours for an unused or in-use clone.
        /// </summary>
        [XmlElement("reservation-duration-limit")]
        public global::System.Nullable<long> ReservationDurationLimit {
            // This is the new total lifetime in hours, not an increment. To extend a token
            // reserved for 1 hour by one more hour, send 2. For a 2-hour token, send 3.
            get {
                return this.ReservationDurationLimitField;
            }
            set {
                this.ReservationDurationLimitField = value;
            }
        }
    }
}
