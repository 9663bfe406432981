/*
 * Request for cg-start that names a snapshot, gives a timeout string and lists volume names, each
 * sent as a volume-name item. Its result returns a cg-id.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Cg
{
    [XmlRoot("cg-start")]
    public class CgStart : NaApi<CgStartResult>
    {
        [XmlElement("snapshot")]
        public String Snapshot { get; set; }

        [XmlElement("timeout")]
        public String Timeout { get; set; }

        [XmlArray("volumes")]
        [XmlArrayItem("volume-name")]
        public String[] Volumes { get; set; }

    }

    [XmlRoot("results")]
    public class CgStartResult : ApiResult
    {
        /// <summary>
        /// Null when the response has no cg-id element.
        /// </summary>
        [XmlElement("cg-id")]
        public global::System.Nullable<long> CgId { get; set; }

    }

}
