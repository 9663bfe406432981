/*
 * Result of fcp-adapter-set-speed; it declares no fields of its own.
 */
namespace GaldaLor.Filer.Fcp
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FcpAdapterSetSpeedResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
