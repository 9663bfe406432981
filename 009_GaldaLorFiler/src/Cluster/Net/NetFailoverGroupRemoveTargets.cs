namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Allows the removal of ports targeted to the failover rules within the failover group.
    /// </summary>
    [XmlRoot("net-failover-group-remove-targets")]
    public class NetFailoverGroupRemoveTargets : NaApi<NetFailoverGroupRemoveTargetsResult> {
        
        /// <summary>
        /// The group exists under a Vserver, so both FailoverGroup and Vserver are needed to locate
        /// it. Neither carries a specified flag, so a null one is simply omitted.
        /// </summary>
        private string FailoverGroupField;
        
        /// <summary>
        /// Each entry becomes one net-qualified-port-name element inside targets. A null array
        /// omits targets entirely, while an empty array sends an empty targets element.
        /// </summary>
        private string[] TargetsField;
        
        private string VserverField;
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the failover group name
        /// </p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("failover-group")]
        public string FailoverGroup {
            get {
                return this.FailoverGroupField;
            }
            set {
                this.FailoverGroupField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the list of ports to be removed from the failover group
        /// </p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlArray("targets")]
        [XmlArrayItem("net-qualified-port-name")]
        public string[] Targets {
            get {
                return this.TargetsField;
            }
            set {
                this.TargetsField = value;
            }
        }
        
        /// <summary>
        /// <p class="Indent-0">
        /// Specifies the Vserver under which the failover group exists
        /// </p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by NetFailoverGroupRemoveTargets API
    /// </summary>
    [XmlRoot("results")]
    public class NetFailoverGroupRemoveTargetsResult : ApiResult {
    }
}
