namespace GaldaLor.Filer.Cluster.Net {
    using System.Xml.Serialization;
    /// <summary>
    /// Individual result objects that are returned from this API
    /// </summary>
    [XmlRoot("results")]
    public partial class NetSubnetCreateResult : GaldaLor.ApiResult {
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
