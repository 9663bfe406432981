/*
 * Carries a username and password pair as an encrypted-authentication-info XML element; both are
 * plain strings stored and returned unchanged, and no encryption happens in this class.
 */
namespace GaldaLor.Filer.Vfiler {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Used to return <i>'password'</i> authentication information.
    /// </summary>
    [XmlRoot("encrypted-authentication-info")]
    public partial class EncryptedAuthenticationInfo : NaSerializable {
        private string PasswordField;
        private string UsernameField;
        
        /// <summary>
        /// The 
        /// <i>'password'</i> authentication.
        /// </summary>
        [XmlElement("password", IsNullable=false)]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                // Because IsNullable is false, leaving Password null omits the password element
                // instead of writing a nil one; Username behaves the same way.
                this.PasswordField = value;
            }
        }
        
        /// <summary>
        /// The 
        /// <i>'username'</i> authentication.  
        /// </summary>
        [XmlElement("username", IsNullable=false)]
        public string Username {
            get {
                return this.UsernameField;
            }
            set {
                this.UsernameField = value;
            }
        }
    }
}
