/*
 * Defines a user add request carrying a password string and a nested user object. It is paired
 * through NaApi with a reply type that adds no members.
 */
namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-user-add")]
    public partial class UseradminUserAdd : NaApi<UseradminUserAddResult> {
        /// <summary>
        /// The password is an ordinary string element. It is written into the request XML as plain
        /// text, like any other value.
        /// </summary>
        private string PasswordField;
        private UseradminUserInfo UseradminUserField;
        
        [System.Xml.Serialization.XmlElementAttribute("password")]
        public string Password {
            get {
                return this.PasswordField;
            }
            set {
                this.PasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("useradmin-user")]
        public UseradminUserInfo UseradminUser {
            get {
                return this.UseradminUserField;
            }
            set {
                this.UseradminUserField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply declares no members, so success or failure shows only through what ApiResult
    /// holds.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class UseradminUserAddResult : ApiResult {
    }
}
