namespace GaldaLor.Filer.Vserver.Sis
{
    using GaldaLor;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Sis;

    /// <summary>
    /// Set a variety of deduplication configurations on the specified volume or path. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: sis-set-config</summary>
    [XmlRoot("results")]
    public class SisSetConfigResult : ApiResult
    {
    }
}
