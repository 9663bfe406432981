namespace GaldaLor.Filer.Disk {
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Result type for DiskUpdateDiskFw.
    /// </summary>
    [XmlRoot("results")]
    public class DiskUpdateDiskFwResult : ApiResult {

    }
}
