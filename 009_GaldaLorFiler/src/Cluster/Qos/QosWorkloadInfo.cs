using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Qos {
    /// <summary>
    /// A workload links a policy-group to a workload class within an Vserver. A workload represents an area of work done within
    ///  the storage infrastructure for a given class of operations. Workloads can be created and inspected by using qos login.
    /// </summary>
    [XmlRoot("qos-workload-info")]
    public class QosWorkloadInfo : NaSerializable {
        /// <summary>
        /// ONTAP-defined category for this workload.
        /// </summary>
        [XmlElement("category")]
        public string Category { get; set; }

        /// <summary>
        /// If *wid* is a file, then this parameter shows fully qualified name of the file.
        /// </summary>
        [XmlElement("file")]
        public string File { get; set; }

        /// <summary>
        /// If *wid* is a lun, then this parameter shows fully qualified name of the lun.
        /// </summary>
        [XmlElement("lun")]
        public string Lun { get; set; }

        /// <summary>
        /// Name of the policy group of the workload. (No policy groups are pre-defined)
        /// </summary>
        [XmlElement("policy-group")]
        public string PolicyGroup { get; set; }

        /// <summary>
        /// If *wid* is a qtree, this parameter shows the resolved path for the qtree.
        /// </summary>
        [XmlElement("qtree")]
        public string Qtree { get; set; }

        /// <summary>
        /// IO Read-ahead for this workload: "on", "off" or "negative".
        /// </summary>
        [XmlElement("read-ahead")]
        public string ReadAhead { get; set; }

        /// <summary>
        /// If *wid* is a volume, this parameter shows the volume name.
        /// </summary>
        [XmlElement("volume")]
        public string Volume { get; set; }

        /// <summary>
        /// Vserver containing the workload.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver { get; set; }

        /// <summary>
        /// The workload identifier number.
        /// </summary>
        [XmlElement("wid")]
        public long? Wid { get { return _wid; } set { _wid = value; _widSpecified = true; } }
        /// <summary>
        /// Numeric identifier of the workload, null when absent. File, Lun, Qtree and Volume
        /// describe the object this id refers to, so expect only the one matching its kind to be
        /// filled and the others to stay null.
        /// </summary>
        private long? _wid;
        /// <summary>
        /// True once Wid is assigned, including to null and including the assignment made while a
        /// response is read. Nothing in this class clears it.
        /// </summary>
        private bool _widSpecified;

        /// <summary>
        /// Class of this workload.
        /// </summary>
        [XmlElement("workload-class")]
        public string WorkloadClass { get; set; }

        /// <summary>
        /// Name of the workload. (No workloads are pre-defined by ONTAP.)
        /// </summary>
        [XmlElement("workload-name")]
        public string WorkloadName { get; set; }

        /// <summary>
        /// If *wid* is a volume, this parameter shows the volume's UUID (Universal Unique Identifier).
        /// </summary>
        [XmlElement("workload-uuid")]
        public string WorkloadUuid { get; set; }
    }
}
