namespace GaldaLor.Filer.Cluster.Clone {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Allocate a part of free space on aggregate.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("clone-token-create")]
    public partial class CloneTokenCreate : GaldaLor.NaApi<CloneTokenCreateResult> {
        private string NodeField;
        private decimal ReserveSizeField;
        /// <summary>
        /// Specifies the name of the node.  See cluster-nodes for further details.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Specifies the size of the storage reservation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("reserve-size")]
        public decimal ReserveSize {
            get {
                // A plain decimal, so an unset size reads as 0; set it before sending. The units
                // are not stated on this type.
                return this.ReserveSizeField;
            }
            set {
                this.ReserveSizeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute(ElementName="results")]
    public partial class CloneTokenCreateResult : ApiResult {
        private string TokenUuidField;
        /// <summary>
        /// The UUID of the created storage reservation.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("token-uuid")]
        public string TokenUuid {
            get {
                // Keep this value, because CloneTokenGet needs it as TokenUuid to read the
                // reservation back.
                return this.TokenUuidField;
            }
            set {
                this.TokenUuidField = value;
            }
        }
    }
}
