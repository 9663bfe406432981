namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Modifies the firewall configuration on a node.
    /// </summary>
    [XmlRoot("net-firewall-config-modify")]
    public partial class NetFirewallConfigModify : NaApi<NetFirewallConfigModifyResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLoggingSpecified;
        
        /// <summary>
        /// IsEnabled and IsLogging go out only once assigned, so one call can change either setting
        /// without touching the other.
        /// </summary>
        private bool? IsEnabledField;
        
        private bool? IsLoggingField;
        
        /// <summary>
        /// NodeName picks the single node to change. To change several nodes selected by a query,
        /// use NetFirewallConfigModifyIter.
        /// </summary>
        private string NodeNameField;
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies whether firewall is to be enabled. Possible values are:
        /// </p>
        /// <ul>
        /// <li>true
        /// <br></br>Firewall functions are to be enabled.</li>
        /// <li>false
        /// <br></br>Firewall functions are to be disabled</li>
        /// </ul>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
                this.IsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies if logging is to be enabled for firewall denial notifications.
        /// This flag can be enabled only if the <code>is-enabled</code> is set to
        /// <code>true</code>.
        /// </p>
        /// <ul>
        /// <li>true
        /// <br></br>Logging enabled.</li>
        /// <li>false
        /// <br></br>Logging disabled</li>
        /// </ul>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("is-logging")]
        public bool? IsLogging {
            get {
                return this.IsLoggingField;
            }
            set {
                // Setting IsLogging true in the same request as IsEnabled false contradicts the
                // rule above. Set IsEnabled true first or together with it.
                this.IsLoggingField = value;
                this.IsLoggingSpecified = true;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the node name where the firewall status and logging options
        /// are to be changed.
        /// </p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by NetFirewallConfigModify API
    /// </summary>
    [XmlRoot("results")]
    public class NetFirewallConfigModifyResult : ApiResult {
    }
}
