namespace GaldaLor.Filer.Cifs {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for CifsHomedirPathGetForUser.
    /// </summary>
    [XmlRoot("results")]
    public class CifsHomedirPathGetForUserResult : ApiResult {
        /// <summary>
        /// A single effective path name for the home directory of user.
        /// 
        /// </summary>
        private string homedirPathUser;

        /// <summary>
        /// A single path string. Null when the response has no homedir-path-user element.
        /// </summary>
        [XmlElement("homedir-path-user")]
        public string HomedirPathUser {
            get {
                return this.homedirPathUser;
            }
            set {
                this.homedirPathUser = value;
            }
        }
    }
}
