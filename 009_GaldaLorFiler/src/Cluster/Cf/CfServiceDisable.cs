namespace GaldaLor.Filer.Cluster.Cf {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Disables cf service on the specified node.
    /// </summary>

    [XmlRoot("cf-service-disable")]
    public partial class CfServiceDisable : global::GaldaLor.NaApi<CfServiceDisableResult>
    {
        private string NodeField;

        /// <summary>
        /// The name of the node on which to disable cf service. This is a required field.
        /// </summary>
        
        [XmlElement("node")]
        public string Node {
            get { return NodeField; }
            // Required. A null node leaves the element out and is not caught on the client side.
            set { NodeField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="CfServiceDisable"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class CfServiceDisableResult : global::GaldaLor.ApiResult
    {
    }
}
