using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf
{
    /// <summary>
    /// The failover options of a node (StorageFailoverInfo.SfoOptionsInfo).
    /// No file holds its fields, so it carries none: its element is sent and read empty.
    /// </summary>
    [XmlRoot("options-related-info")]
    public partial class OptionsRelatedInfo : NaSerializable
    {
    }
}
