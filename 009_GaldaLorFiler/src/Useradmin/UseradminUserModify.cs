namespace GaldaLor.Filer.Useradmin {
    
    /// <summary>
    /// Used to modify a user's information. This
    /// UI API requires a "useradmin-user-info" parameter.
    /// When a user is to be modified, the "useradmin-user"
    /// parameter must be set to the user's current name.
    /// This parameter must be set, but it is ignored if the
    /// "useradmin_user" subelement of "useradmin-user-info"
    /// is set to some valid value - otherwise it is used to
    /// determine the user to be modified.  The
    /// "useradmin-user-info" parameter is used to update
    /// various information about the user.
    /// 
    /// </summary>
    [global::System.Xml.Serialization.XmlRootAttribute("useradmin-user-modify")]
    public partial class UseradminUserModify : global::GaldaLor.NaApi<global::GaldaLor.Filer.Useradmin.UseradminUserModifyResult> {
        private UseradminUserInfo UseradminUserField;
        /// <summary>
        /// Serialized under the element name useradmin-user but typed as the full
        /// UseradminUserInfo. The result type declares no fields, so the modified user is not
        /// returned.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("useradmin-user")]
        public UseradminUserInfo UseradminUser {
            get {
                return this.UseradminUserField;
            }
            set {
                this.UseradminUserField = value;
            }
        }
    }
}
