namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Information about the package.
    /// </summary>
    [XmlRoot("results")]
    public partial class ClusterImageGetResult : ApiResult {
        private ClusterImageInfo AttributesField;
        
        /// <summary>
        /// Information about the package.
        /// If a package match is not unique, information about all the packages will be displayed
        /// along with a list of note to user saying that the given string doesn't match a
        /// single package version string.
        /// </summary>
        [XmlElement("attributes")]
        public ClusterImageInfo Attributes {
            // Check for null before reading. The serializer leaves this unassigned when the reply
            // has no attributes element.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
}
