/*
 * Defines the cluster-log-forward-statistics-get request and its results reply for XmlSerializer.
 * The request names its target through destination, log, node and port values, plus a
 * desired-attributes element typed as ClusterLogForwardStatistics. The reply carries one
 * attributes element of that same type, not a list. None of these members has a Specified
 * companion, so the string and object members are left out of the output only while they are null.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cluster {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("cluster-log-forward-statistics-get")]
public partial class ClusterLogForwardStatisticsGet : GaldaLor.NaApi<ClusterLogForwardStatisticsGetResult> {
        /// <summary>
        /// Uses the same ClusterLogForwardStatistics type that the result's Attributes is read
        /// into.
        /// </summary>
        private ClusterLogForwardStatistics DesiredAttributesField;
        private string DestinationField;
        private string LogField;
        private string NodeField;
        /// <summary>
        /// Nullable int with no companion Specified flag. This differs from the flag-gated nullable
        /// members in other request types of this namespace.
        /// </summary>
        private int? PortField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public ClusterLogForwardStatistics DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination")]
        public string Destination {
            get {
                return this.DestinationField;
            }
            set {
                this.DestinationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("log")]
        public string Log {
            get {
                return this.LogField;
            }
            set {
                this.LogField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("port")]
        public int? Port {
            get {
                return this.PortField;
            }
            set {
                this.PortField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ClusterLogForwardStatisticsGet() { }
		#endregion
	}

	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class ClusterLogForwardStatisticsGetResult : GaldaLor.ApiResult {
        /// <summary>
        /// One object, not an array. It stays null when a reply has no attributes element.
        /// </summary>
        private ClusterLogForwardStatistics AttributesField;
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public ClusterLogForwardStatistics Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public ClusterLogForwardStatisticsGetResult() { }
		#endregion
	}
}
