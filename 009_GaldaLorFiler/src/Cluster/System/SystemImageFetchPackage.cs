namespace GaldaLor.Filer.Cluster.System {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Fetch the given image into a specified location and name. This API <br />does not replace an existing software image of the same name<br />on the storage systems unless the replace-package field is set to true.
    /// </summary>
    [XmlRootAttribute("system-image-fetch-package")]
    public partial class SystemImageFetchPackage : GaldaLor.NaApi<SystemImageFetchPackageResult> {
        private string NodeField;
        private string PackageField;
        private string RenamePackageField;
        private bool? ReplacePackageField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReplacePackageSpecified;
        #region properties
        /// <summary>
        /// Specifies the node name for the storage system in a cluster.
        /// </summary>
        [XmlElementAttribute("node")]
        public string Node {
            // Names the node that fetches the image.
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
        
        /// <summary>
        /// Specifies the URL of the software image. This URL must contain<br />all necessary authentication (login name and password) to obtain<br />the software image. A FQDN can be used in URLs, but it requires that the DNS<br />nameservice be enabled on the storage system.
        /// </summary>
        [XmlElementAttribute("package")]
        public string Package {
            // Any login name and password the download needs go inside this URL. The string is
            // written into the request text exactly as given.
            get { return this.PackageField; }
            set { this.PackageField = value; }
        }
        
        /// <summary>
        /// Specifies the new name of the software image to be transferred.
        /// </summary>
        [XmlElementAttribute("rename-package")]
        public string RenamePackage {
            // Null leaves the element out, and the image keeps its own name.
            get { return this.RenamePackageField; }
            set { this.RenamePackageField = value; }
        }
        
        /// <summary>
        /// Specifies whether this should replace the package if a<br />a package already exists on the storage system when set to true.<br />If set to false, this API will fail if a software image with<br />the same file name already exists on the storage system.
        /// </summary>
        [XmlElementAttribute("replace-package")]
        public bool? ReplacePackage {
            // Unassigned, the element is omitted and an existing image is not replaced. Assigning
            // false marks the flag and sends false, so the fetch fails if an image of that name
            // already exists.
            get { return this.ReplacePackageField; }
            set {
                this.ReplacePackageField = value;
                this.ReplacePackageSpecified = true;
            }
        }
        #endregion properties
    }
}
