using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Lun {
    /// <summary>
    /// Wrapper class for the API
    /// lun-map-remove-reporting-nodes
    /// </summary>
    [XmlRoot("lun-map-remove-reporting-nodes")]
    public class LunMapRemoveReportingNodes : NaApi<LunMapRemoveReportingNodesResult> {
        [XmlElement("igroup")]
        public string Igroup {
            get;
            set;
        }

        /// <summary>
        /// One filer-id child per string inside nodes. A null array omits nodes entirely, and an
        /// empty array sends an empty nodes element.
        /// </summary>
        [XmlArray("nodes"), XmlArrayItem("filer-id")]
        public string[] Nodes {
            get;
            set;
        }

        [XmlElement("path")]
        public string Path {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API
    /// lun-map-remove-reporting-nodes
    /// </summary>
    [XmlRoot("results")]
    public class LunMapRemoveReportingNodesResult : ApiResult {
    }
}
