using System.Xml.Serialization;

namespace GaldaLor.Filer.Vfiler
{
    /// <summary>
    /// Disallow VFiler to use a particular protocol.<br>
    /// </summary>
    [XmlRoot("vfiler-disallow-protocol")]
    public class VfilerDisallowProtocol : NaApi<VfilerDisallowProtocolResult>
    {
        /// <summary>
        /// protocol to be disallowed
        /// Possible values:<br>
        /// "nfs" - Network Filesystem.<br>
        /// "cifs" - Common Internet File Service.<br>
        /// "multi_protocol" - Multiple Protocols at a Time.<br>
        /// "all" - All Protocols.<br>
        /// "fcp" - Fibre Channel.<br>
        /// "ndmp" - Network Data Management Protocol.<br>
        /// "snapmirrored_out" - Data Replication out section.<br>
        /// "snapmirrored_in" - Data Replication in section.<br>
        /// "iscsi" - Internet SCSI.<br>
        /// "dump_out" - BackUp Utility out section.<br>
        /// "dump_in" - BackUp Utility in section.<br>
        /// "tflags_out" - TFLAGS out.<br>
        /// "tflags_in" - TFLAGS in.<br>
        /// "metrocluster" - MetroCluster.<br>
        /// </summary>
        [XmlElement("protocol")]
        public string Protocol { get; set; }

        /// <summary>
        /// Name of the vfiler
        /// </summary>
        [XmlElement("vfiler")]
        public string Vfiler { get; set; }
    }

    /// <summary>
    /// This reply is empty. The request's protocol string is sent as given, so it must match one of
    /// the listed values exactly.
    /// </summary>
    [XmlRoot("results")]
    public class VfilerDisallowProtocolResult : ApiResult
    {}
}
