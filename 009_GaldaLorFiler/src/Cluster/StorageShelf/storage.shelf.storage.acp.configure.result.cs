/*
 * Maps the empty reply to the ACP configure request from a results element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
    [XmlRoot("results")]
    public class StorageShelfStorageAcpConfigureResult : ApiResult
    {
    }
}
