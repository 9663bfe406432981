namespace GaldaLor.Filer.Vserver.Net {
    /// <summary>
    /// Results from call to function NetNdpNeighborCreate
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class NetNdpNeighborCreateResult : GaldaLor.ApiResult {
        
        /// <summary>
        /// Stays null after deserialization when the response carries no result element, so check
        /// it before reading neighbor fields.
        /// </summary>
        private NdpNeighborInfo ResultField;

        /// <summary>
        /// NDP neighbor information
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("result")]
        public NdpNeighborInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
