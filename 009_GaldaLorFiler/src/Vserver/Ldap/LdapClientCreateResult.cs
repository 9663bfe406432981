namespace GaldaLor.Filer.Vserver.Ldap {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="LdapClientCreate"/> method.
    /// </summary>
    [XmlRoot("results")]
    public partial class LdapClientCreateResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Vserver.Ldap.LdapClient ResultField;
        /// <summary>
        /// Element result
        /// </summary>
        [XmlElement("result")]
        public GaldaLor.Filer.Vserver.Ldap.LdapClient Result {
            // Null when the reply carries no result element, so check it before reading its
            // fields.
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
