namespace GaldaLor.Filer.Vserver.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Results returned from the successful API invocation:
    /// <code>CifsCharacterMappingDestroy</code>.
    /// </summary>
    [XmlRootAttribute("results")]
    public class CifsCharacterMappingDestroyResult : GaldaLor.ApiResult {}
}
