using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Audit {
	/// <summary>
	///
	///This API gets he cluster-wide auditing configuration.
	///<p>
	///This is a cluster admin level API.
	///
	///</summary>
	[XmlRoot("audit-get")]
	public partial class AuditGet : NaApi<AuditGetResult> {
		private global::GaldaLor.Filer.Cluster.Audit.AuditInfo DesiredAttributesField;
		/// <summary>
		///
		///The information about the auditing
		///configuration.
		///</summary>
		[XmlElement("desired-attributes")]
		public global::GaldaLor.Filer.Cluster.Audit.AuditInfo DesiredAttributes {
			get { return this.DesiredAttributesField; }
			// DesiredAttributes and the result share AuditInfo, and the reply is one cluster-wide
			// record rather than a list.
			set { this.DesiredAttributesField = value; }
		}

		/// <summary>
		/// This is a cluster admin level call.
		/// </summary>
		public AuditGet() {
		}
	}

	/// <summary>
	/// The cluster audit configuration.
	/// </summary>
	[XmlRoot("results")]
	public partial class AuditGetResult : ApiResult {
		private global::GaldaLor.Filer.Cluster.Audit.AuditInfo AttributesField;
		/// <summary>
		/// The cluster audit configuration.
		/// </summary>
		[XmlElement("attributes")]
		public global::GaldaLor.Filer.Cluster.Audit.AuditInfo Attributes {
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}

	}

} // end namespace
