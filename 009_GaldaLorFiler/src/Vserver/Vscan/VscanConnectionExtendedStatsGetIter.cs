/*
 * Models the vscan-connection-extended-stats-get-iter request and its results. The request sends
 * two VscanConnectionExtendedStatsInfo objects, one as query and one as desired-attributes, plus
 * an optional max-records limit and a tag string. The result reads an attributes-list array of the
 * same info type, a next-tag string and a num-records count from a results element.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using System.Xml;
using GaldaLor;
using GaldaLor.Filer;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Fpolicy;
using GaldaLor.Filer.Lun;
using GaldaLor.Filer.Net;
using GaldaLor.Filer.Nfs;
using GaldaLor.Filer.Perf;
using GaldaLor.Filer.Qtree;
using GaldaLor.Filer.Quota;
using GaldaLor.Filer.Snaplock;
using GaldaLor.Filer.Snapmirror;
using GaldaLor.Filer.Snapshot;
using GaldaLor.Filer.System;
using GaldaLor.Filer.Vfiler;
using GaldaLor.Filer.Volume;
using GaldaLor.Filer.Vserver;

namespace GaldaLor.Filer.Vserver.Vscan {
    [XmlRoot("vscan-connection-extended-stats-get-iter")]
    public partial class VscanConnectionExtendedStatsGetIter : NaApi<VscanConnectionExtendedStatsGetIterResult> {
        /// <summary>
        /// Query and DesiredAttributes share a type and differ only by element name; a null object
        /// omits its element.
        /// </summary>
        private VscanConnectionExtendedStatsInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Only MaxRecords has a Specified flag in the request; while it is unset, no max-records
        /// element is written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private VscanConnectionExtendedStatsInfo QueryField;
        private string TagField;
        [XmlElement("desired-attributes")]
        public VscanConnectionExtendedStatsInfo DesiredAttributes {
            get {
                return DesiredAttributesField;
            }
            set {
                DesiredAttributesField = value;
            }
        }
        [XmlElement("max-records")]
        public long? MaxRecords {
            get {
                return MaxRecordsField;
            }
            set {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }
        [XmlElement("query")]
        public VscanConnectionExtendedStatsInfo Query {
            get {
                return QueryField;
            }
            set {
                QueryField = value;
            }
        }
        [XmlElement("tag")]
        public string Tag {
            get {
                return TagField;
            }
            set {
                TagField = value;
            }
        }
    }
    [XmlRoot("results")]
    public partial class VscanConnectionExtendedStatsGetIterResult : ApiResult {
        private VscanConnectionExtendedStatsInfo[] AttributesListField;
        /// <summary>
        /// Nothing here copies NextTag into the request's Tag; any such round trip is up to the
        /// caller.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// NumRecords has no Specified flag and is not computed from AttributesList.Length: a reply
        /// of num-records 2 with three entries keeps both as given.
        /// </summary>
        private long? NumRecordsField;
        [XmlArray("attributes-list")]
        [XmlArrayItem("vscan-connection-extended-stats-info")]
        public VscanConnectionExtendedStatsInfo[] AttributesList {
            get {
                return AttributesListField;
            }
            set {
                AttributesListField = value;
            }
        }
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return NextTagField;
            }
            set {
                NextTagField = value;
            }
        }
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return NumRecordsField;
            }
            set {
                NumRecordsField = value;
            }
        }
    }
}
