namespace GaldaLor.Filer.Cifs {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Return the user's effective home directory path.
    /// 
    /// </summary>
    [XmlRoot("cifs-homedir-path-get-for-user")]
    public class CifsHomedirPathGetForUser : NaApi<CifsHomedirPathGetForUserResult> {
        /// <summary>
        /// The name of the user whose home directory is to be returned.
        /// 
        /// </summary>
        private string userName;

        /// <summary>
        /// Names the user whose effective path is resolved. The result holds a single path.
        /// </summary>
        [XmlElement("user-name")]
        public string UserName {
            get {
                return this.userName;
            }
            set {
                this.userName = value;
            }
        }
    }
}
