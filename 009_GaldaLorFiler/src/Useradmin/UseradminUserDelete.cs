/*
 * Defines a user delete request that names one user. It is paired through NaApi with a reply type
 * that adds no members.
 */
namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-user-delete")]
    public partial class UseradminUserDelete : NaApi<UseradminUserDeleteResult> {
        private string UserNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("user-name")]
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
    /// The reply class adds nothing beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class UseradminUserDeleteResult : ApiResult {
    }
}
