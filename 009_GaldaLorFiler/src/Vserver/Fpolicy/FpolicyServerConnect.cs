namespace GaldaLor.Filer.Vserver.Fpolicy {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Class Definition: fpolicy-server-connect<br/>
    /// </summary>
    /// <remarks>
    /// This API tries to connect the external server associated with the FPolicy policy. This is similar to
    /// a manual connect except that it will only connect to the specified external server. By default this
    /// connection might be persistent.<br/>
    /// Permissions: vserver-fpolicy<br/>
    /// Required: "vserver", "policy-name", "server"<br/>
    /// Input Parameters:<br/>
    /// <br/>
    /// * node (string, optional) Specifies the name of the node on which the policy is defined.
    /// This parameter is deprecated as of Data ONTAP 8.1.<br/>
    /// * policy-name (string) Name of the FPolicy policy.<br/>
    /// * server (string) IP address of the external server.<br/>
    /// <br/>
    /// Output Parameters: None
    /// </remarks>
    [XmlRoot("fpolicy-server-connect")]
    public partial class FpolicyServerConnect : NaApi<FpolicyServerConnectResult> {
        private string NodeField;
        private string PolicyNameField;
        private string ServerField;
        
        /// <summary>
        /// Gets or sets the "node" element.<br/>
        /// <br/>
        /// node: (string, optional) Specifies the name of the node on which the policy is defined. This
        /// parameter is deprecated as of Data ONTAP 8.1.
        /// </summary>
        /// <remarks>This property is optional.</remarks>
        [XmlElement("node")]
        public string Node {
            // Deprecated as of Data ONTAP 8.1. A null value keeps the element out of the request.
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "policy-name" element.<br/>
        /// <br/>
        /// policy-name: (string) Name of the FPolicy policy.
        /// </summary>
        [XmlElement("policy-name")]
        public string PolicyName {
            // Required, together with vserver and server. Names the FPolicy policy whose external
            // server is connected.
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        /// <summary>
        /// Gets or sets the "server" element.<br/>
        /// <br/>
        /// server: (string) IP address of the external server.
        /// </summary>
        [XmlElement("server")]
        public string Server {
            // Required. The IP address of the one external server to connect; no other external
            // server of the policy is connected by this call.
            get {
                return this.ServerField;
            }
            set {
                this.ServerField = value;
            }
        }
    }
    /// <summary>
    /// Output Result: fpolicy-server-connect<br/>
    /// </summary>
    [XmlRoot("results")]
    public class FpolicyServerConnectResult : ApiResult {
    }
}
