/*
 * Result of cf-takeover; it declares no fields of its own.
 */
namespace GaldaLor.Filer.Cf
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class CfTakeoverResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
