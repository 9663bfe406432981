/*
 * Result of cg-commit; it declares no fields of its own.
 */
namespace GaldaLor.Filer.Cg
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class CgCommitResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
