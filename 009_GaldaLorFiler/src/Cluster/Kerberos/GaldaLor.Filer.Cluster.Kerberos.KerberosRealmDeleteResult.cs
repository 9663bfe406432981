namespace GaldaLor.Filer.Cluster.Kerberos {
    using System.Xml.Serialization;

    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class KerberosRealmDeleteResult : GaldaLor.ApiResult {}
}
