namespace GaldaLor.Filer.Cluster.Netgroup {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This API is used to delete netgroups file on the given SVM.
    /// </summary>
    [XmlRoot("netgroups-file-delete")]
    public class NetgroupsFileDelete : NaApi<NetgroupsFileDeleteResult> {
        
        /// <summary>
        /// VserverName is the only input and has no specified flag. When it is null, the
        /// vserver-name element is omitted and the request names no SVM.
        /// </summary>
        private string VserverNameField;
        
        /// <summary>
        /// <p class="Indent-0">Name of the SVM.</p>
        /// <p>Available in Data ONTAP 8.1 and later.</p>
        /// </summary>
        [XmlElement("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }
    }
    
    /// <summary>
    /// Results returned by NetgroupsFileDelete API
    /// </summary>
    [XmlRoot("results")]
    public class NetgroupsFileDeleteResult : ApiResult {
    }
}
