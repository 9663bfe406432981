/*
 * Defines the file-assign-qos request and an empty result class. Its five string properties name a
 * file, its volume and vserver, and the QoS policy group and caching policy to apply; any left
 * null are omitted.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.File {
    [XmlRoot("file-assign-qos")]
    public class FileAssignQos : global::GaldaLor.NaApi<FileAssignQosResult> {
        [XmlElement("caching-policy")]
        public string CachingPolicy { get; set; }

        [XmlElement("file")]
        public string File { get; set; }

        [XmlElement("qos-policy-group-name")]
        public string QosPolicyGroupName { get; set; }

        [XmlElement("volume")]
        public string Volume { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }

    [XmlRoot("results")]
    public class FileAssignQosResult : ApiResult {
    }
}
