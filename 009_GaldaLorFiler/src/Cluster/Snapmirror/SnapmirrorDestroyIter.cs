/*
 * Request object for snapmirror-destroy-iter. Query, a SnapmirrorInfo, selects the relationships,
 * and the other members set how the batch runs and what the reply lists. The members match
 * SecurityLoginRoleDeleteIter except for the query type. The nullable options reach the XML only
 * after assignment, and the reply is read into SnapmirrorDestroyIterResult.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-destroy-iter")]
	public partial class SnapmirrorDestroyIter : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorDestroyIterResult>
	{
		private Nullable<bool> ContinueOnFailureField;
		/// <summary>
		/// Flag for ContinueOnFailure, raised by its setter. ContinueOnFailure = false is therefore
		/// sent as an explicit false rather than left out.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<Int64> MaxFailureCountField;
		/// <summary>
		/// MaxFailureCount = 3 raises this flag and writes max-failure-count 3. If the property is
		/// never assigned, the element is not written.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<Int64> MaxRecordsField;
		/// <summary>
		/// The record cap has its own flag, apart from the failure cap, so the two are sent or
		/// omitted independently.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		/// <summary>
		/// Query is the only selector. When it is null no query element is written, and nothing in
		/// this class stops the request from being built that way.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo QueryField;
		private Nullable<bool> ReturnFailureListField;
		/// <summary>
		/// The ReturnFailureList and ReturnSuccessList flags are raised separately, so each list
		/// request is sent only if assigned.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		/// <summary>
		/// Tag is a verbatim string, omitted when null.
		/// </summary>
		private string TagField;
		/// <summary>
		/// The ContinueOnFailure element.
		/// </summary>
		[XmlElement("continue-on-failure")]
		public Nullable<bool> ContinueOnFailure
		{
			get { return this.ContinueOnFailureField; }
			set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true; }
		}
		/// <summary>
		/// The MaxFailureCount element.
		/// </summary>
		[XmlElement("max-failure-count")]
		public Nullable<Int64> MaxFailureCount
		{
			get { return this.MaxFailureCountField; }
			set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true; }
		}
		/// <summary>
		/// The MaxRecords element.
		/// </summary>
		[XmlElement("max-records")]
		public Nullable<Int64> MaxRecords
		{
			get { return this.MaxRecordsField; }
			set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
		}
		/// <summary>
		/// The Query element.
		/// </summary>
		[XmlElement("query")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo Query
		{
			get { return this.QueryField; }
			set { this.QueryField = value; }
		}
		/// <summary>
		/// The ReturnFailureList element.
		/// </summary>
		[XmlElement("return-failure-list")]
		public Nullable<bool> ReturnFailureList
		{
			get { return this.ReturnFailureListField; }
			set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true; }
		}
		/// <summary>
		/// The ReturnSuccessList element.
		/// </summary>
		[XmlElement("return-success-list")]
		public Nullable<bool> ReturnSuccessList
		{
			get { return this.ReturnSuccessListField; }
			set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true; }
		}
		/// <summary>
		/// The Tag element.
		/// </summary>
		[XmlElement("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
