namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Deletes a CIFS server.
    ///</summary>
    [XmlRoot("cifs-server-delete")]
    public partial class CifsServerDelete : NaApi<CifsServerDeleteResult> {
        private string AdminPasswordField;
        private string AdminUsernameField;
        private bool? ForceAccountDeleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceAccountDeleteSpecified;
        
        /// <summary>
        ///Administrator password required to remove the machine account from the AD domain.
        ///</summary>
        [XmlElement("admin-password")]
        public string AdminPassword {
            // This is used together with AdminUsername to remove the machine account from the AD
            // domain.
            get {
                return this.AdminPasswordField;
            }
            set {
                this.AdminPasswordField = value;
            }
        }
        
        /// <summary>
        ///Administrator username required to remove the machine account from the AD domain.
        ///</summary>
        [XmlElement("admin-username")]
        public string AdminUsername {
            get {
                return this.AdminUsernameField;
            }
            set {
                this.AdminUsernameField = value;
            }
        }
        
        /// <summary>
        ///Specifies whether the deletion is forced.
        ///</summary>
        [XmlElement("force-account-delete")]
        public bool? ForceAccountDelete {
            get {
                return this.ForceAccountDeleteField;
            }
            set {
                // Any assignment, false included, marks the element specified, so it is then sent
                // explicitly.
                this.ForceAccountDeleteField = value;
                this.ForceAccountDeleteSpecified = true;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>cifs-server-delete</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CifsServerDeleteResult : ApiResult {
    }
}
