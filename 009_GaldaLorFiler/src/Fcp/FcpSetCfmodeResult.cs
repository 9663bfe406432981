/*
 * Result of fcp-set-cfmode; it declares no fields of its own.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FcpSetCfmodeResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
