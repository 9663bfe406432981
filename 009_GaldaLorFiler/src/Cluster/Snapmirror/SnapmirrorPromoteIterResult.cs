/*
 * Receives the reply to snapmirror-promote-iter. Promoted and failed relationships are split into
 * two SnapmirrorPromoteIterInfo arrays, with a count of each and a next-tag string. Each array is
 * read only from its own wrapper, so a reply that carries just one of the lists leaves the other
 * null.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("results")]
	public partial class SnapmirrorPromoteIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Built from failure-list and its snapmirror-promote-iter-info children. An empty wrapper
		/// gives an empty array, and a missing one gives null.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorPromoteIterInfo[] FailureListField;
		private string NextTagField;
		/// <summary>
		/// The NumFailed setter raises this flag when XmlSerializer reads num-failed, so a false
		/// flag means the count was absent.
		/// </summary>
		private Nullable<Int64> NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		/// <summary>
		/// NumSucceeded and this flag work like NumFailed: null and false together mean the reply
		/// gave no num-succeeded.
		/// </summary>
		private Nullable<Int64> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		/// <summary>
		/// Same element name for its items as FailureList; which wrapper the items sit under
		/// decides which array they land in.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorPromoteIterInfo[] SuccessListField;
		/// <summary>
		/// The FailureList element.
		/// </summary>
		[XmlArray("failure-list")]
		[XmlArrayItem("snapmirror-promote-iter-info")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorPromoteIterInfo[] FailureList
		{
			get { return this.FailureListField; }
			set { this.FailureListField = value; }
		}
		/// <summary>
		/// The NextTag element.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		/// <summary>
		/// The NumFailed element.
		/// </summary>
		[XmlElement("num-failed")]
		public Nullable<Int64> NumFailed
		{
			get { return this.NumFailedField; }
			set { this.NumFailedField = value; this.NumFailedSpecified = true; }
		}
		/// <summary>
		/// The NumSucceeded element.
		/// </summary>
		[XmlElement("num-succeeded")]
		public Nullable<Int64> NumSucceeded
		{
			get { return this.NumSucceededField; }
			set { this.NumSucceededField = value; this.NumSucceededSpecified = true; }
		}
		/// <summary>
		/// The SuccessList element.
		/// </summary>
		[XmlArray("success-list")]
		[XmlArrayItem("snapmirror-promote-iter-info")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorPromoteIterInfo[] SuccessList
		{
			get { return this.SuccessListField; }
			set { this.SuccessListField = value; }
		}
	}
}
