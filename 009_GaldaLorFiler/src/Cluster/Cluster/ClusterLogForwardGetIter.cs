/*
 * Defines the cluster-log-forward-get-iter request and its results reply as XmlSerializer types.
 * The request derives from NaApi, parameterised with the result class, which ties each request to
 * the type its reply is read into. The request carries a query and a desired-attributes element,
 * both typed as ClusterLogForwardInfo, plus max-records and tag. The result returns a wrapped list
 * of ClusterLogForwardInfo entries together with next-tag and num-records. Only MaxRecords has a
 * Specified companion.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cluster {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("cluster-log-forward-get-iter")]
public partial class ClusterLogForwardGetIter : GaldaLor.NaApi<ClusterLogForwardGetIterResult> {
        /// <summary>
        /// Shares the ClusterLogForwardInfo type with Query but is written as its own
        /// desired-attributes element. Leaving it null omits that element from the request.
        /// </summary>
        private ClusterLogForwardInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Controls whether max-records is written. The MaxRecords setter sets it to true, even
        /// when null is assigned, so setting MaxRecords to null does not remove the element; reset
        /// this flag to drop it.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterLogForwardInfo QueryField;
        /// <summary>
        /// Null leaves the tag element out. Its type matches the result's NextTag, so a next-tag
        /// string from a reply can be assigned here unchanged.
        /// </summary>
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterLogForwardInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-records")]
        public long? MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                this.MaxRecordsSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("query")]
        public ClusterLogForwardInfo Query {
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ClusterLogForwardGetIter() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ClusterLogForwardGetIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from an attributes-list wrapper holding one cluster-log-forward-info element per
        /// entry. If a reply has no attributes-list element, the field stays null rather than
        /// becoming an empty array, so check it before iterating.
        /// </summary>
        private ClusterLogForwardInfo[] AttributesListField;
        /// <summary>
        /// Filled from the reply's next-tag element, and stays null when the reply has none.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// Has no Specified companion, so it differs from the request's MaxRecords: whether a reply
        /// carried num-records shows only in whether this value is null.
        /// </summary>
        private long? NumRecordsField;
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-log-forward-info")]
        public ClusterLogForwardInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ClusterLogForwardGetIterResult() { }
		#endregion
	}
}
