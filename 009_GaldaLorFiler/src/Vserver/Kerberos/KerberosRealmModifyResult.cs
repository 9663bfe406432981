namespace GaldaLor.Filer.Vserver.Kerberos {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// This element represents the result of <see cref="KerberosRealmModify"/> method.
    /// </summary>
    [XmlRoot("results")]
    public class KerberosRealmModifyResult : GaldaLor.ApiResult {
    }
}
