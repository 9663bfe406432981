/*
 * Receives the reply to snapmirror-destroy-iter. Destroyed and failed relationships come back as
 * separate SnapmirrorDestroyIterInfo arrays, with num-succeeded and num-failed counts and a
 * next-tag string. Counts and arrays are parsed independently, so an omitted list reads as null
 * even when its count is above zero.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("results")]
	public partial class SnapmirrorDestroyIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Parsed from failure-list with snapmirror-destroy-iter-info children, in document order.
		/// A missing wrapper gives null.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorDestroyIterInfo[] FailureListField;
		private string NextTagField;
		/// <summary>
		/// Flag set through the NumFailed setter when num-failed is read; with the flag false,
		/// NumFailed is null.
		/// </summary>
		private Nullable<Int64> NumFailedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumFailedSpecified;
		/// <summary>
		/// Same rule for num-succeeded, so NumSucceededSpecified separates an absent count from a
		/// reported 0.
		/// </summary>
		private Nullable<Int64> NumSucceededField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumSucceededSpecified;
		/// <summary>
		/// Shares its item element name with FailureList; only the success-list wrapper tells the
		/// two apart.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorDestroyIterInfo[] SuccessListField;
		/// <summary>
		/// The FailureList element.
		/// </summary>
		[XmlArray("failure-list")]
		[XmlArrayItem("snapmirror-destroy-iter-info")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorDestroyIterInfo[] FailureList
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
		[XmlArrayItem("snapmirror-destroy-iter-info")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorDestroyIterInfo[] SuccessList
		{
			get { return this.SuccessListField; }
			set { this.SuccessListField = value; }
		}
	}
}
