/*
 * Request object for snapmirror-promote-iter. It has the same option set as SnapmirrorDestroyIter:
 * a SnapmirrorInfo query, failure handling switches, record and failure caps, return-list switches
 * and a tag. The reply is read into SnapmirrorPromoteIterResult. Each nullable option is written
 * only after its setter has raised the paired flag.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-promote-iter")]
	public partial class SnapmirrorPromoteIter : NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorPromoteIterResult>
	{
		private Nullable<bool> ContinueOnFailureField;
		/// <summary>
		/// XmlSerializer writes continue-on-failure only while this is true. The setter raises it
		/// even for null, so clear it after assigning if the element must be left out.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
		private Nullable<Int64> MaxFailureCountField;
		/// <summary>
		/// MaxFailureCount and MaxRecords are both Int64 with separate flags; setting only
		/// MaxRecords = 20 writes max-records and no max-failure-count.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
		private Nullable<Int64> MaxRecordsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		/// <summary>
		/// A non-null SnapmirrorInfo here is written as a nested query element, and only its set
		/// members appear under it.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo QueryField;
		private Nullable<bool> ReturnFailureListField;
		/// <summary>
		/// ReturnFailureList = true writes
		/// &lt;return-failure-list&gt;true&lt;/return-failure-list&gt;. Left unassigned, nothing is
		/// sent for it.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
		private Nullable<bool> ReturnSuccessListField;
		/// <summary>
		/// ReturnSuccessList follows the same pattern with its own flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
		/// <summary>
		/// Tag is passed through untouched and omitted while null.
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
