using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cluster
{
    /// <summary>
    /// The cluster contact information read and asked for by cluster-contact-get.
    /// No file holds its fields, so it carries none: its element is sent and read empty.
    /// </summary>
    [XmlRoot("cluster-contact")]
    public partial class ClusterContact : NaSerializable
    {
    }
}
