/*
 * Defines a role modify request whose single element is a nested role object. It is paired through
 * NaApi with a reply type that adds no members.
 */
namespace GaldaLor.Filer.Useradmin {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("useradmin-role-modify")]
    public partial class UseradminRoleModify : NaApi<UseradminRoleModifyResult> {
        /// <summary>
        /// The whole role object is serialized as the useradmin-role child. When it is null, the
        /// element is left out.
        /// </summary>
        private UseradminRoleInfo UseradminRoleField;
        
        [System.Xml.Serialization.XmlElementAttribute("useradmin-role")]
        public UseradminRoleInfo UseradminRole {
            get {
                return this.UseradminRoleField;
            }
            set {
                this.UseradminRoleField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class UseradminRoleModifyResult : ApiResult {
    }
}
