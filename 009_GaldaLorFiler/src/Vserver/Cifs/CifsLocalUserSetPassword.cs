namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Change the local CIFS user password.
    /// </summary>
    [XmlRootAttribute("cifs-local-user-set-password")]
    public partial class CifsLocalUserSetPassword : GaldaLor.NaApi<CifsLocalUserSetPasswordResult> {
        private string UserNameField;
        private string UserPasswordField;
        #region properties
        /// <summary>
        /// The local user name whose password is to be changed. The user name may be<br />qualified by portion of the Vserver name in the form:<br />[[vserver_name\]user_name.] If using qualified<br />name, the Vserver name can be truncated to 40 characters.
        /// </summary>
        [XmlElementAttribute("user-name")]
        public string UserName {
            get { return this.UserNameField; }
            set { this.UserNameField = value; }
        }
        
        /// <summary>
        /// The local user password that is used for authentication. This parameter is case-sensitive.
        /// </summary>
        [XmlElementAttribute("user-password")]
        public string UserPassword {
            // Sent exactly as assigned, with no trimming or case change here, which matters
            // because the server compares it case-sensitively.
            get { return this.UserPasswordField; }
            set { this.UserPasswordField = value; }
        }
        #endregion properties
    }
}
