namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Modify the <see cref="CifsSymlinkInfo">CifsSymlinkInfo</see>
    /// <br>
    /// Prerequisite: A CIFS server must be set up for the vserver.
    /// <br>
    /// Performance impact: Negligible
    /// <br>
    /// Failure scenarios:
    /// <ul>
    /// <li> When cifs server does not have the specified share</li>
    /// <li> Input parameter "locality" is not a supported value</li>
    /// </ul>
    /// </summary>
    [XmlRoot("cifs-symlink-modify")]
    public partial class CifsSymlinkModify : NaApi<CifsSymlinkModifyResult> {
        private string CifsPathField;
        private string CifsServerField;
        private string LocalityField;
        private string ShareNameField;
        private string UnixPathField;
        
        /// <summary>
        /// The cifs-path specifies the cifs symbolic link identification. This should be in windows style path (Input Parameter).
        /// </summary>
        [XmlElement("cifs-path")]
        public string CifsPath {
            // A Windows-style path that identifies the symbolic link to modify.
            get {
                return this.CifsPathField;
            }
            set {
                this.CifsPathField = value;
            }
        }
        
        /// <summary>
        /// The cifs-server specifies the cifs server name on which the link is to be
        /// created (Input Parameter). This should work with vserver awareness.
        /// </summary>
        [XmlElement("cifs-server")]
        public string CifsServer {
            // The server on which the link lives. It is resolved in the vserver context, and a
            // CIFS server must already be set up there.
            get {
                return this.CifsServerField;
            }
            set {
                this.CifsServerField = value;
            }
        }
        
        /// <summary>
        /// The locality specifies the input parameter for symbolic links. The client should lookup the
        /// link target on the local file system (lower latency) or to connect to a different volume by
        /// name (cifs share name).
        /// <br>
        /// Possible values:
        /// <br>
        /// * "local"
        /// <br>
        /// * "cifsshare"
        /// </summary>
        [XmlElement("locality")]
        public string Locality {
            // Only "local" or "cifsshare"; any other value fails. "local" resolves the target on
            // the client's local file system, while "cifsshare" connects to another volume by
            // share name.
            get {
                return this.LocalityField;
            }
            set {
                this.LocalityField = value;
            }
        }
        
        /// <summary>
        /// The name of the CIFS share.
        /// </summary>
        [XmlElement("share-name")]
        public string ShareName {
            // The share must exist on the CIFS server, or the request fails.
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
        
        /// <summary>
        /// The unix-path specifies the input parameter for symbolic links. For remote symbolic links, the unix-path is the 
        /// path to the remote symbolic link location0 on the client presentation is either unix
        /// or windows format. For local symbolic links, this value is _not_ used.
        /// </summary>
        [XmlElement("unix-path")]
        public string UnixPath {
            // Used only for remote links and ignored when locality is "local".
            get {
                return this.UnixPathField;
            }
            set {
                this.UnixPathField = value;
            }
        }
    }
    
    /// <summary>
    /// The result from invoking <see cref="CifsSymlinkModify">CifsSymlinkModify</see>
    /// </summary>
    [XmlRoot("results")]
    public class CifsSymlinkModifyResult : ApiResult {}
}
