namespace GaldaLor.Filer.Vserver.File {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Reads the symlink attribute for the file specified in the 'path' argument.
    ///</summary>
    [XmlRoot("file-read-symlink")]
    public partial class FileReadSymlink : NaApi<FileReadSymlinkResult> {
        private string PathField;
        
        /// <summary>
        ///Specifies the symlink path name. Symlink path must be in the format '/vol/vol_name'.
        ///</summary>
        [XmlElement("path")]
        public string Path {
            // The path is sent as given and must already have the '/vol/vol_name' form. No
            // conversion happens here.
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>file-read-symlink</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class FileReadSymlinkResult : ApiResult {
        private string SymlinkField;
        
        /// <summary>
        ///Contains the symlink attribute for the file specified in the 'path' argument. Symlink path is in the format
        ///'/vol/volName'.
        ///</summary>
        [XmlElement("symlink")]
        public string Symlink {
            // This holds the symlink attribute of the file named in the request, not the request
            // path. It also uses the '/vol/volName' form.
            get {
                return this.SymlinkField;
            }
            set {
                this.SymlinkField = value;
            }
        }
    }
}
