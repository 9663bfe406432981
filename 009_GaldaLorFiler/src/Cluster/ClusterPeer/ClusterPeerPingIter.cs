/*
 * Defines the cluster-peer-ping-iter request and its results reply for XmlSerializer. The request
 * derives from NaApi, parameterised with the result class. It carries query and desired-attributes
 * elements typed as ClusterPeerPingInfo, a flag-gated max-records and a tag. The reply returns a
 * wrapped list of ClusterPeerPingInfo entries, with next-tag and num-records.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.ClusterPeer {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("cluster-peer-ping-iter")]
public partial class ClusterPeerPingIter : GaldaLor.NaApi<ClusterPeerPingIterResult> {
        /// <summary>
        /// Same type as Query but serialized separately as desired-attributes; null omits it.
        /// </summary>
        private ClusterPeerPingInfo DesiredAttributesField;
        private long? MaxRecordsField;
        /// <summary>
        /// Set to true by the MaxRecords setter whatever value is assigned. It must be cleared
        /// directly to leave max-records out.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private ClusterPeerPingInfo QueryField;
        /// <summary>
        /// String tag, omitted while null. It has the same type as the result's NextTag.
        /// </summary>
        private string TagField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterPeerPingInfo DesiredAttributes {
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
        public ClusterPeerPingInfo Query {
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
		public ClusterPeerPingIter() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ClusterPeerPingIterResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from attributes-list, with one cluster-peer-ping-info child per entry. It stays
        /// null when a reply has no such wrapper.
        /// </summary>
        private ClusterPeerPingInfo[] AttributesListField;
        /// <summary>
        /// Null when the reply has no next-tag element.
        /// </summary>
        private string NextTagField;
        /// <summary>
        /// No companion flag, so a missing num-records shows only as null.
        /// </summary>
        private long? NumRecordsField;
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("cluster-peer-ping-info")]
        public ClusterPeerPingInfo[] AttributesList {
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
		public ClusterPeerPingIterResult() { }
		#endregion
	}
}
