/*
 * Result of file-create-symlink; it declares no fields of its own.
 */
namespace GaldaLor.Filer.File
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class FileCreateSymlinkResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
