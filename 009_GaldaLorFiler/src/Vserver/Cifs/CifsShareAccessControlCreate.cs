namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Creates a a new CIFS share-level access control entry.
    ///</summary>
    [XmlRoot("cifs-share-access-control-create")]
    public partial class CifsShareAccessControlCreate : NaApi<CifsShareAccessControlCreateResult> {
        private string PermissionField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        private string ShareField;
        private string UserGroupTypeField;
        private string UserOrGroupField;
        
        /// <summary>
        ///The permissions attached to the new access control
        ///entry. The permissions are specified in the short form for Windows
        ///users/groups here. Possible values: "no_access", "read", "change",
        ///"full_control".
        ///</summary>
        [XmlElement("permission")]
        public string Permission {
            // Only the short forms are meaningful: "no_access", "read", "change" or
            // "full_control". The value is stored unchecked.
            get {
                return this.PermissionField;
            }
            set {
                this.PermissionField = value;
            }
        }
        
        /// <summary>
        ///The flag that controls whether or not the full record should be returned with the response. When specified as
        ///true, the response will include a <code>share-access-control</code> record. Default value if not specified is
        ///"false"
        ///</summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            get {
                return this.ReturnRecordField;
            }
            set {
                // Left unassigned, this means false and no record comes back. Set it to true to
                // have CifsShareAccessControlCreateResult.Result filled.
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
        
        /// <summary>
        ///The name of the share on which the new access
        ///control entry is to be created.
        ///</summary>
        [XmlElement("share")]
        public string Share {
            get {
                return this.ShareField;
            }
            set {
                this.ShareField = value;
            }
        }
        
        /// <summary>
        ///The type of user or group specified
        ///by the <code>user-or-group</code> parameter. Possible values:
        ///"windows", "unix_user", "unix_group".
        ///</summary>
        [XmlElement("user-group-type")]
        public string UserGroupType {
            // This must match how UserOrGroup is written: "windows", "unix_user" or "unix_group".
            get {
                return this.UserGroupTypeField;
            }
            set {
                this.UserGroupTypeField = value;
            }
        }
        
        /// <summary>
        ///The name of the user or group that will have
        ///the new access permission.
        ///</summary>
        [XmlElement("user-or-group")]
        public string UserOrGroup {
            // This name is read according to UserGroupType, so the same text can name different
            // principals.
            get {
                return this.UserOrGroupField;
            }
            set {
                this.UserOrGroupField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>cifs-share-access-control-create</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class CifsShareAccessControlCreateResult : ApiResult {
        private CifsShareAccessControl ResultField;
        
        /// <summary>
        ///Contains a <code>share-access-control</code> record. This will be returned if the
        ///<code>return-record</code> input parameter is specified and is set to true
        ///</summary>
        [XmlElement("result")]
        public CifsShareAccessControl Result {
            // This stays null unless ReturnRecord was set to true on the request.
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
