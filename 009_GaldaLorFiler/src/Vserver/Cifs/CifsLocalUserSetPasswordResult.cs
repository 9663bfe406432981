namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Results returned from the successful API invocation:
    /// <code>CifsLocalUserSetPassword</code>.
    /// </summary>
    [XmlRootAttribute("results")]
    public class CifsLocalUserSetPasswordResult : GaldaLor.ApiResult {}
}
