/*
 * Holds one per-item outcome of a snapmirror check-iter call: the SnapmirrorInfo key, an optional
 * error code and message, a job id, a result operation id and a status string. Unlike
 * SnapmirrorBreakIterInfo it also has the jobid and status elements.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-check-iter-info")]
	public partial class SnapmirrorCheckIterInfo : GaldaLor.NaSerializable
	{
		private Nullable<Int64> ErrorCodeField;
		/// <summary>
		/// ErrorCode is present only when this flag is true; a null ErrorCode with the flag false
		/// means the reply had no error-code element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		/// <summary>
		/// Jobid is a Decimal, not an Int64 like the counts, so a jobid value that is not an
		/// integer still fits.
		/// </summary>
		private Nullable<Decimal> JobidField;
		/// <summary>
		/// Set by the Jobid setter, so any jobid element that is read leaves this flag true.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
		private string ResultOperationIdField;
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKeyField;
		/// <summary>
		/// Status is a free string, and this class does not restrict it to fixed values.
		/// </summary>
		private string StatusField;
		/// <summary>
		/// The ErrorCode element.
		/// </summary>
		[XmlElement("error-code")]
		public Nullable<Int64> ErrorCode
		{
			get { return this.ErrorCodeField; }
			set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
		}
		/// <summary>
		/// The ErrorMessage element.
		/// </summary>
		[XmlElement("error-message")]
		public string ErrorMessage
		{
			get { return this.ErrorMessageField; }
			set { this.ErrorMessageField = value; }
		}
		/// <summary>
		/// The Jobid element.
		/// </summary>
		[XmlElement("jobid")]
		public Nullable<Decimal> Jobid
		{
			get { return this.JobidField; }
			set { this.JobidField = value; this.JobidSpecified = true; }
		}
		/// <summary>
		/// The ResultOperationId element.
		/// </summary>
		[XmlElement("result-operation-id")]
		public string ResultOperationId
		{
			get { return this.ResultOperationIdField; }
			set { this.ResultOperationIdField = value; }
		}
		/// <summary>
		/// The SnapmirrorKey element.
		/// </summary>
		[XmlElement("snapmirror-key")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKey
		{
			get { return this.SnapmirrorKeyField; }
			set { this.SnapmirrorKeyField = value; }
		}
		/// <summary>
		/// The Status element.
		/// </summary>
		[XmlElement("status")]
		public string Status
		{
			get { return this.StatusField; }
			set { this.StatusField = value; }
		}
	}
}
