/*
 * Holds one quota record for a volume, tree and vserver. Limits, usage, soft limits and threshold
 * are all kept as strings, and the affected users are listed under quota-users. Nothing here
 * parses the limits or compares them against usage.
 */
using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Quota {
    [XmlRoot("quota")]
    public class Quota : NaSerializable {
        [XmlElement("disk-limit")]
        public string DiskLimit { get; set; }

        [XmlElement("disk-used")]
        public string DiskUsed { get; set; }

        [XmlElement("file-limit")]
        public string FileLimit { get; set; }

        [XmlElement("files-used")]
        public string FilesUsed { get; set; }

        [XmlElement("quota-target")]
        public string QuotaTarget { get; set; }

        [XmlElement("quota-type")]
        public string QuotaType { get; set; }

        /// <summary>
        /// Written as a quota-users wrapper with one quota-user element per entry. A null array
        /// leaves the wrapper out.
        /// </summary>
        [XmlArrayItem("quota-user")]
        [XmlArray("quota-users")]
        public QuotaUser[] QuotaUsers { get; set; }

        [XmlElement("soft-disk-limit")]
        public string SoftDiskLimit { get; set; }

        [XmlElement("soft-file-limit")]
        public string SoftFileLimit { get; set; }

        [XmlElement("threshold")]
        public string Threshold { get; set; }

        [XmlElement("tree")]
        public string Tree { get; set; }

        [XmlElement("volume")]
        public string Volume { get; set; }

        [XmlElement("vserver")]
        public string Vserver { get; set; }
    }
}
