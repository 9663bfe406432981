namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Rename a local CIFS user.
    ///</summary>
    [XmlRoot("cifs-local-user-rename")]
    public partial class CifsLocalUserRename : NaApi<CifsLocalUserRenameResult> {
        private string NewUserNameField;
        private string UserNameField;
        
        /// <summary>
        ///The new user name.
        ///</summary>
        [XmlElement("new-user-name")]
        public string NewUserName {
            // UserName selects the existing account and NewUserName is its replacement. Swapping
            // the two renames in the wrong direction.
            get {
                return this.NewUserNameField;
            }
            set {
                this.NewUserNameField = value;
            }
        }
        
        /// <summary>
        ///The name of the local user.
        ///</summary>
        [XmlElement("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>cifs-local-user-rename</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CifsLocalUserRenameResult : ApiResult {
    }
}
