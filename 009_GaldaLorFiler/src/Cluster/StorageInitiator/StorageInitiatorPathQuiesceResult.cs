using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageInitiator
{
    /// <summary>
    /// This is for accepting/parsing storage-initiator-path-quiesce command result
    /// </summary>
    [XmlRoot(ElementName = "results")]
    public class StorageInitiatorPathQuiesceResult : global::GaldaLor.ApiResult
    {
    }
}
