using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Autosupport
{
    /// <summary>
    /// An autosupport compliance record, as listed by autosupport-compliant-get-iter.
    /// No file holds its fields, so it carries none: its element is sent and read empty.
    /// </summary>
    [XmlRoot("autosupport-compliant-info")]
    public partial class AutosupportCompliantInfo : NaSerializable
    {
    }
}
