namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///The object containing details related to a CIFS symbolic link.
    ///</summary>
    [XmlRoot("cifs-symlink")]
    public partial class CifsSymlink : NaSerializable {
        private string CifsPathField;
        private string CifsServerField;
        private string LocalityField;
        private string ShareNameField;
        private string UnixPathField;
        private string VserverField;
        
        /// <summary>
        ///Current CIFS path for this CIFS symbolic link.
        ///Length is measured in bytes.
        ///</summary>
        [XmlElement("cifs-path")]
        public string CifsPath {
            // Length limits for this path count bytes, not characters, so multibyte names reach
            // the limit sooner.
            get {
                return this.CifsPathField;
            }
            set {
                this.CifsPathField = value;
            }
        }
        
        /// <summary>
        ///If locality is "local", this is the name of the CIFS server
        ///hosting the CIFS symbolic link. Otherwise this is empty.
        ///Length is measured in characters.
        ///</summary>
        [XmlElement("cifs-server")]
        public string CifsServer {
            // This is empty unless Locality is "local", so check Locality first. Its length is
            // counted in characters, unlike the byte-counted paths.
            get {
                return this.CifsServerField;
            }
            set {
                this.CifsServerField = value;
            }
        }
        
        /// <summary>
        ///Where the CIFS symbolic link exhibits local or foreign behavior.
        ///Possible values: "local", "foreign".
        ///</summary>
        [XmlElement("locality")]
        public string Locality {
            // Only "local" or "foreign" are meaningful. The value is stored unchecked.
            get {
                return this.LocalityField;
            }
            set {
                this.LocalityField = value;
            }
        }
        
        /// <summary>
        ///Name of CIFS share to which the CIFS symbolic link refers.
        ///Length is measured in bytes.
        ///</summary>
        [XmlElement("share-name")]
        public string ShareName {
            // The length is counted in bytes, like the paths.
            get {
                return this.ShareNameField;
            }
            set {
                this.ShareNameField = value;
            }
        }
        
        /// <summary>
        ///Current UNIX path for this CIFS symbolic link.
        ///Length is measured in bytes.
        ///</summary>
        [XmlElement("unix-path")]
        public string UnixPath {
            // This is the UNIX-side path of the same link as CifsPath, and it is also counted in
            // bytes.
            get {
                return this.UnixPathField;
            }
            set {
                this.UnixPathField = value;
            }
        }
        
        /// <summary>
        ///Vserver hosting the CIFS symbolic link.
        ///</summary>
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
}
