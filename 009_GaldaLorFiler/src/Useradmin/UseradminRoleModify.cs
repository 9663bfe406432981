namespace GaldaLor.Filer.Useradmin {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("useradmin-role-modify")]
    public partial class UseradminRoleModify : NaApi<UseradminRoleModifyResult> {
        private UseradminRoleInfo UseradminRoleField;
        
        /// <summary>
        /// The whole role record is sent as one nested useradmin-role element. A null role omits it
        /// entirely.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("useradmin-role")]
        public UseradminRoleInfo UseradminRole {
            get {
                return this.UseradminRoleField;
            }
            set {
                this.UseradminRoleField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class UseradminRoleModifyResult : ApiResult {
    }
}
