/*
 * Builds the request that changes a user's password, with an empty results class as its reply.
 * XmlSerializer writes user-name, old-password and new-password from the three string properties,
 * and any left null is omitted. The class sets no rule on which of them must be present together.
 */
namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Required input: <param name="user-name"></para>
    /// <para>Possible input: <param name="old-password">, <param name="new-password"></para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("useradmin-user-modify-password")]
    public partial class UseradminUserModifyPassword : GaldaLor.NaApi<GaldaLor.Filer.Useradmin.UseradminUserModifyPasswordResult> {
        private string NewPasswordField;
        private string OldPasswordField;
        private string UserNameField;
        
        
        /// <summary>
        /// Stored and serialized as given. No length or character check is made here, and it is not
        /// compared with OldPassword.
        /// </summary>
        [System.Xml.Serialization.XmlElement("new-password")]
        public string NewPassword {
            get {
                return this.NewPasswordField;
            }
            set {
                this.NewPasswordField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElement("old-password")]
        public string OldPassword {
            get {
                return this.OldPasswordField;
            }
            set {
                this.OldPasswordField = value;
            }
        }
        
        /// <summary>
        /// A null value omits user-name. The value is neither trimmed nor case-folded.
        /// </summary>
        [System.Xml.Serialization.XmlElement("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class UseradminUserModifyPasswordResult : GaldaLor.ApiResult {
    }
}
