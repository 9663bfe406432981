namespace GaldaLor.Filer.Cluster.Kerberos {
    using global::System.Xml.Serialization;

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class KerberosRealmDeleteResult : GaldaLor.ApiResult {}
}
