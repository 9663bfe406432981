namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class NetSubnetCreateResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetSubnetInfo ResultField;
        /// <summary>
        /// Information about the subnet that was added.
        /// </summary>
        [XmlElement("result")]
        public GaldaLor.Filer.Cluster.Net.NetSubnetInfo Result {
            // Holds the added subnet's record as a NetSubnetInfo; it relates to ReturnRecord on
            // the request.
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
