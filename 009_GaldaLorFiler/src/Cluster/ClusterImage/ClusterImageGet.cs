namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Gets information about the package.
    /// </summary>
    [XmlRoot("cluster-image-get")]
    public partial class ClusterImageGet : NaApi<ClusterImageGetResult> {
        private ClusterImageInfo DesiredAttributesField;
        private string NodeIdField;
        
        /// <summary>
        /// If specified, only the information of matching variables present in this element
        /// will be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public ClusterImageInfo DesiredAttributes {
            // Only the shape of this object matters. The fields set on it name the attributes to
            // return. Leaving it null omits the element, so the reply is not narrowed.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Name of the node for which the information is requested for.
        /// 
        /// Note:- The user input can match any substring of the requested package version
        /// but it should be unique.
        /// 
        /// If the user specifies a partial package version string, it will be matched against
        /// all the available packages that has the partial string and that matching string
        /// displayed if it is unique. If the matched string is not unique, all the package
        /// information will be displayed with multiple package entries.
        /// The user can then know the full package version string from this output and can
        /// re-run the command to get information about the required package version.
        /// </summary>
        [XmlElement("node-id")]
        public string NodeId {
            // A null value leaves the node-id element out of the request, because the serializer
            // skips null strings. An empty string would still send the element.
            get {
                return this.NodeIdField;
            }
            set {
                this.NodeIdField = value;
            }
        }
    }
}
