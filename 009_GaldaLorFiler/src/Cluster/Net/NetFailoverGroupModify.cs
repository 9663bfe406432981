namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Allows the modification of ports targeted to the failover rules within the failover group.
    /// </summary>
    [XmlRoot("net-failover-group-modify")]
    public class NetFailoverGroupModify : NaApi<NetFailoverGroupModifyResult> {
        
        /// <summary>
        /// The group is located by FailoverGroup within Vserver. Neither carries a specified flag,
        /// so a null one is left out of the request.
        /// </summary>
        private string FailoverGroupField;
        
        /// <summary>
        /// Serialized the same way as in NetFailoverGroupRemoveTargets: one net-qualified-port-name
        /// per entry. A null array omits targets, and an empty array sends an empty targets
        /// element.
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
        /// Specifies the list of ports targeted by the failover group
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
    /// Results returned by NetFailoverGroupModify API
    /// </summary>
    [XmlRoot("results")]
    public class NetFailoverGroupModifyResult : ApiResult {
    }
}
