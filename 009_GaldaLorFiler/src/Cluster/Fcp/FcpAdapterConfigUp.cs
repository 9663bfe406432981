namespace GaldaLor.Filer.Cluster.Fcp
{
    /// <summary>
    /// Bring up a FCP port.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("fcp-adapter-config-up")]
    public class FcpAdapterConfigUp : GaldaLor.NaApi<FcpAdapterConfigUpResult>
    {

        /// <summary>
        /// The port to bring up is named by FcpAdapter together with Node. A null value writes no
        /// element for it.
        /// </summary>
        private string FcpAdapterField;

        private string NodeField;

        /// <summary>
        /// FCP port to bring up.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("fcp-adapter")]
        public string FcpAdapter
        {
            get
            {
                return this.FcpAdapterField;
            }
            set
            {
                this.FcpAdapterField = value;
            }
        }

        /// <summary>
        /// Name of the node on which to bring
        /// up this FCP adapter
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }
    }

    /// <summary>
    /// Empty result; the call returns nothing beyond what ApiResult holds.
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class FcpAdapterConfigUpResult : GaldaLor.ApiResult
    {
    }
}
