namespace GaldaLor.Filer.Vserver.Volume
{
    using global::System.Xml.Serialization;

    /// <summary>
    /// Mounts the volume in the Vserver namespace.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeMountResult : ApiResult
    {
    }
}
