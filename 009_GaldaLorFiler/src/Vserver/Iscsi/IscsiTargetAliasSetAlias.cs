namespace GaldaLor.Filer.Vserver.Iscsi {
    /// <summary>
    ///  Sets the value of the iSCSI-Name(s) to be associated with the supplied alias target.
    ///  The alias target can be obtained with the iscsi-target-alias-get-alias. If the supplied iSCSI-Name(s)
    ///  already exists, an error is returned.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("iscsi-target-alias-set-alias")]
    public class IscsiTargetAliasSetAlias : GaldaLor.NaApi<IscsiTargetAliasSetAliasResult> {
        
        /// <summary>
        /// The setter stores the value unchecked. "tgt_alias-01" meets the rules, while a space, a
        /// dot or 256 characters breaks them.
        /// </summary>
        private string AliasNameField;
        
        /// <summary>
        /// iSCSI alias name. A null string or empty string is not allowed. Valid characters in the string includes
        /// only alphabetic characters (a-z,A-Z), numeric characters (0-9), dash (-) and underscore(_).
        /// Maximum length of a valid alias-name is 255.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("alias-name")]
        public string AliasName {
            get {
                return this.AliasNameField;
            }
            set {
                this.AliasNameField = value;
            }
        }
    }
}
