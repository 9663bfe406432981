namespace GaldaLor.Filer.Vserver.Lun
{
    using GaldaLor;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Lun;

    /// <summary>
    /// Remove an arbitrary, pre-existing, and user-defined attribute from a LUN
    /// . <p>
    /// Implements WSDL:  8.3P1.filer/vserver.summary
    /// creation version of: lun-unset-attribute</summary>
    [XmlRoot("results")]
    public class LunUnsetAttributeResult : ApiResult
    {
    }
}
