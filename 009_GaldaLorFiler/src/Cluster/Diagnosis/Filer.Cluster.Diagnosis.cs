/*
 * Defines the diagnosis-subsystem-config-get-iter request and its reply. The request can carry a
 * DiagnosisSubsystemConfigInfo as both query and desired attributes, along with an optional record
 * cap and a tag string. The reply returns an array of the same info type, together with next-tag
 * and num-records values.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Diagnosis {
    [XmlRoot("diagnosis-subsystem-config-get-iter")]
    public class DiagnosisSubsystemConfigGetIter : global::GaldaLor.NaApi<DiagnosisSubsystemConfigGetIterResult> {
        [XmlElement("desired-attributes")]
        public DiagnosisSubsystemConfigInfo DesiredAttributes { get; set; }

        [XmlElement("max-records")]
        public long? MaxRecords { get; set; }

            public bool MaxRecordsSpecified {
                get { return MaxRecords != null; }
                set { if(!value) MaxRecords = null; }
            }

        [XmlElement("query")]
        public DiagnosisSubsystemConfigInfo Query { get; set; }

        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    [XmlRoot("results")]
    public class DiagnosisSubsystemConfigGetIterResult : ApiResult {
        /// <summary>
        /// The attributes-list wrapper holds one diagnosis-subsystem-config-info element per entry.
        /// If the reply has no wrapper, the array stays null rather than empty.
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("diagnosis-subsystem-config-info")]
        public DiagnosisSubsystemConfigInfo[] AttributesList { get; set; }

        [XmlElement("next-tag")]
        public string NextTag { get; set; }

        /// <summary>
        /// Nullable, so an absent num-records element reads as null instead of 0.
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords { get; set; }
    }
}
