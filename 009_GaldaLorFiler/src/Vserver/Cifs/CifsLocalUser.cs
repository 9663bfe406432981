namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Details about a local CIFS user, like its SID, UID and<br />description.
    /// </summary>
    [XmlRootAttribute("cifs-local-user")]
    public partial class CifsLocalUser : GaldaLor.NaSerializable {
        private string DescriptionField;
        private string FullNameField;
        private bool? IsAccountDisabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAccountDisabledSpecified;
        private string UserNameField;
        private string VserverField;
        #region properties
        /// <summary>
        /// The user description.
        /// </summary>
        [XmlElementAttribute("description")]
        public string Description {
            get { return this.DescriptionField; }
            set { this.DescriptionField = value; }
        }
        
        /// <summary>
        /// The user's full name.
        /// </summary>
        [XmlElementAttribute("full-name")]
        public string FullName {
            get { return this.FullNameField; }
            set { this.FullNameField = value; }
        }
        
        /// <summary>
        /// Indicates whether or not the local user account is disabled.
        /// </summary>
        [XmlElementAttribute("is-account-disabled")]
        public bool? IsAccountDisabled {
            // Null means the element was absent. False means an enabled account, so the two must
            // not be conflated.
            get { return this.IsAccountDisabledField; }
            set {
                this.IsAccountDisabledField = value;
                // Deserialization also goes through this setter, so the flag is true for every
                // element present in a response.
                this.IsAccountDisabledSpecified = true;
            }
        }
        
        /// <summary>
        /// The CIFS user name.
        /// </summary>
        [XmlElementAttribute("user-name")]
        public string UserName {
            // May be returned in either plain or qualified form; compare with that in mind.
            get { return this.UserNameField; }
            set { this.UserNameField = value; }
        }
        
        /// <summary>
        /// Name of the Vserver.
        /// </summary>
        [XmlElementAttribute("vserver")]
        public string Vserver {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
        #endregion properties
    }
}
