namespace GaldaLor.Filer.Useradmin {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("useradmin-user-delete")]
    public partial class UseradminUserDelete : NaApi<UseradminUserDeleteResult> {
        private string UserNameField;
        
        /// <summary>
        /// Only user-name is sent. A null name drops the element, so the request then names no
        /// user.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("user-name")]
        public string UserName {
            get {
                return this.UserNameField;
            }
            set {
                this.UserNameField = value;
            }
        }
    }
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class UseradminUserDeleteResult : ApiResult {
    }
}
