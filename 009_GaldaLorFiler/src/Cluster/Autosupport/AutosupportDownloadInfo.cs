using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    /// <summary>
    /// An autosupport download job, as listed by autosupport-download-get(-iter).
    /// No file holds its fields, so it carries none: its element is sent and read empty.
    /// </summary>
    [XmlRoot("autosupport-download-info")]
    public partial class AutosupportDownloadInfo : NaSerializable
    {
    }
}
