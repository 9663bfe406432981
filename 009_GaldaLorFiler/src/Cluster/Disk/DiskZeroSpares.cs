/*
 * Sends disk-zero-spares with an optional node name; its results reply maps to a type that adds
 * nothing to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Disk
{
    [XmlRoot(ElementName = "disk-zero-spares")]
    public class DiskZeroSpares : NaApi<DiskZeroSparesResult>
    {
        [XmlElement(ElementName = "node-name")]
        public string NodeName { get; set; }
    }

    [XmlRoot(ElementName = "results")]
    public class DiskZeroSparesResult : ApiResult
    {
        
    }
}
