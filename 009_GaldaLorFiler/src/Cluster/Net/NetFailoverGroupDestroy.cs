namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API destroys the failover group for the specified Vserver.
    /// </summary>
    [XmlRoot("net-failover-group-destroy")]
    public class NetFailoverGroupDestroy : NaApi<NetFailoverGroupDestroyResult> {
        
        /// <summary>
        /// Destroy takes only the group name and its Vserver, with no target ports. The result type
        /// declares no members of its own.
        /// </summary>
        private string FailoverGroupField;
        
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
        /// Specifies the Vserver under which the failover group exists.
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
    /// Results returned by NetFailoverGroupDestroy API
    /// </summary>
    [XmlRoot("results")]
    public class NetFailoverGroupDestroyResult : ApiResult {
    }
}
