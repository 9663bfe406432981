/*
 * Result of volume-unmount; it declares no fields of its own.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
    using GaldaLor;
    using global::System.Xml.Serialization;

    [XmlRoot("results")]
    public class VolumeUnmountResult : ApiResult
    {
        #region Fields

        #endregion
    }
}
