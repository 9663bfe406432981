/*
 * Holds one per-item outcome of a snapmirror break-iter call: the SnapmirrorInfo key of the
 * relationship, an optional numeric error code, an error message and a result operation id string.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-break-iter-info")]
	public partial class SnapmirrorBreakIterInfo : GaldaLor.NaSerializable
	{
		private Nullable<Int64> ErrorCodeField;
		/// <summary>
		/// Raised by the ErrorCode setter, including during deserialization when error-code is
		/// present. A caller can read it to tell whether an error code was reported at all.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		/// <summary>
		/// The operation id is kept as an opaque string; this class does not parse it.
		/// </summary>
		private string ResultOperationIdField;
		/// <summary>
		/// SnapmirrorKey reuses the full SnapmirrorInfo type, so every one of its fields may appear
		/// under snapmirror-key.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKeyField;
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
	}
}
