namespace GaldaLor.Filer.Vserver.Iscsi {
    /// <summary>
    /// Results from call to function IscsiTargetAliasSetAlias
    /// Possible errors: 
    ///  9040: Alias name already exists.
    ///  90745: Target alias does not exist.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("results")]
    public class IscsiTargetAliasSetAliasResult : GaldaLor.ApiResult {
        /// <summary>
        /// No payload. Error 9040 means the alias name is already in use.
        /// </summary>
        public IscsiTargetAliasSetAliasResult() {
        }
    }
}
