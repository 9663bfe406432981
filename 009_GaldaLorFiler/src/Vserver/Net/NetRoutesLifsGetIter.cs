/*
 * Pairs the net-routes-lifs-get-iter request with its result type through NaApi's generic
 * parameter. The request carries optional query and desired-attributes elements of the same record
 * type, a tag string and an optional max-records value. The result returns an array of those
 * records with next-tag and num-records.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Net {
    [XmlRoot("net-routes-lifs-get-iter")]
    public partial class NetRoutesLifsGetIter : NaApi<NetRoutesLifsGetIterResult> {
        private Nullable<long> MaxRecordsField;
        /// <summary>
        /// Starts false, so max-records is left out of the request until MaxRecords is assigned;
        /// XmlIgnore keeps this flag from being written itself.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        [XmlElement("desired-attributes")]
        public NetVsRoutesLifInfo DesiredAttributes {
            get;
            set;
        }

        [XmlElement("max-records")]
        public Nullable<long> MaxRecords {
            get {
                return MaxRecordsField;
            }
            set {
                MaxRecordsField = value;
                MaxRecordsSpecified = true;
            }
        }

        [XmlElement("query")]
        public NetVsRoutesLifInfo Query {
            get;
            set;
        }

        [XmlElement("tag")]
        public string Tag {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API
    /// net-routes-lifs-get-iter
    /// </summary>
    [XmlRoot("results")]
    public class NetRoutesLifsGetIterResult : ApiResult {
        [XmlArray("attributes-list"), XmlArrayItem("net-vs-routes-lif-info")]
        public NetVsRoutesLifInfo[] AttributesList {
            get;
            set;
        }

        [XmlElement("next-tag")]
        public string NextTag {
            get;
            set;
        }

        [XmlElement("num-records")]
        public Nullable<long> NumRecords {
            get;
            set;
        }

    }
}
