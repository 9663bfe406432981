namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Information pertaining to the symlink mapping of a Cifs server.
    /// </summary>

    [XmlRoot("cifs-symlink")]
    public partial class CifsSymlink : global::GaldaLor.NaSerializable
    {
        private string CifsPathField;
        private string CifsServerField;
        private string LocalityField;
        private string ShareNameField;
        private string UnixPathField;
        private string VserverField;

        /// <summary>
        /// Path to the share
        /// </summary>
        
        [XmlElement("cifs-path")]
        public string CifsPath {
            get { return CifsPathField; }
            set { CifsPathField = value; }
        }
        
        /// <summary>
        /// Is the symbolic link on the Cifs server?
        /// </summary>
        
        [XmlElement("cifs-server")]
        public string CifsServer {
            get { return CifsServerField; }
            // Typed as string despite the yes/no wording of its summary, so read it as text.
            set { CifsServerField = value; }
        }
        
        /// <summary>
        /// Locality of user mapping
        /// </summary>
        
        [XmlElement("locality")]
        public string Locality {
            get { return LocalityField; }
            // Free text, with no check against a fixed set of localities.
            set { LocalityField = value; }
        }
        
        /// <summary>
        /// Share name
        /// </summary>
        
        [XmlElement("share-name")]
        public string ShareName {
            get { return ShareNameField; }
            set { ShareNameField = value; }
        }
        
        /// <summary>
        /// Symlink
        /// </summary>
        
        [XmlElement("unix-path")]
        public string UnixPath {
            get { return UnixPathField; }
            // The symlink path on the UNIX side. CifsPath and ShareName describe the CIFS side of
            // the mapping.
            set { UnixPathField = value; }
        }
        
        /// <summary>
        /// Vserver name
        /// </summary>
        
        [XmlElement("vserver")]
        public string Vserver {
            get { return VserverField; }
            set { VserverField = value; }
        }
    }
}
