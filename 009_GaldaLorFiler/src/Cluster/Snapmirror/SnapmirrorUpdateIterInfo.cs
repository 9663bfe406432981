using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	/// <summary>
	/// cDotTypedefs/snapmirror-update-iter-info: 
	/// <para>
	/// MSAPI/snapmirror-update-iter-info
	/// </para>
	/// </summary>
	[XmlRoot("snapmirror-update-iter-info")]
	public partial class SnapmirrorUpdateIterInfo : NaSerializable
	{
		private Nullable<Int64> ErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private String ErrorMessageField;
		private Nullable<decimal> JobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobidSpecified;
		private String ResultOperationIdField;
		private SnapmirrorInfo SnapmirrorKeyField;
		private String StatusField;
		/// <summary>
		/// msapi/snapmirror-update-iter-info/error-code
		/// 
		/// <para>
		///  The error code obtained while manually updating the
		/// snapmirror relationship. In the case of sync relationships,
		/// this element is always reported as 0 since the source
		/// controller does not interact with the destination controller
		/// in such relationships. 
		/// </para>
		/// </summary>
		[XmlElement("error-code")]
		public Nullable<Int64> ErrorCode
		{
			get { return this.ErrorCodeField; }
			// Always 0 for sync relationships, so zero here does not prove the update ran; check
			// Status as well.
			set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
		}
		/// <summary>
		/// msapi/snapmirror-update-iter-info/error-message
		/// 
		/// <para>
		///  The error message obtained while manually updating the
		/// snapmirror relationship. In the case of sync relationships,
		/// this is always reported as none since the source controller
		/// does not interact with the destination controller in such
		/// relationships.
		/// </para>
		/// </summary>
		[XmlElement("error-message")]
		public String ErrorMessage
		{
			get { return this.ErrorMessageField; }
			// For sync relationships this is always reported as none, matching the 0 in ErrorCode.
			set { this.ErrorMessageField = value; }
		}
		/// <summary>
		/// msapi/snapmirror-update-iter-info/jobid
		/// 
		/// <para>
		///  Job identifier of the job started to update the snapmirror
		/// relationship. A value of 0 indicates that no job has been
		/// started to manually update this relationship which could
		/// happen if there is already an ongoing transfer for this
		/// snapmirror relationship. In the case of error, either the
		/// error code or the result operation status is a non-zero
		/// value. 
		/// </para>
		/// </summary>
		[XmlElement("jobid")]
		public Nullable<decimal> Jobid
		{
			get { return this.JobidField; }
			// Job ids are decimal on this type. 0 means no job was started, for example because a
			// transfer was already running. A failure shows as a non-zero error code or operation
			// status instead.
			set { this.JobidField = value; this.JobidSpecified = true; }
		}
		/// <summary>
		/// msapi/snapmirror-update-iter-info/result-operation-id
		/// 
		/// <para>
		///  This is one of the following operation-ids. If there is
		/// a problem while manually updating the relationship, one of
		/// the following operation-ids is obtained.
		/// "restart-relationship" "checkpoint-relationship"
		/// "update-relationship"
		/// 
		/// If update is triggered on a relation for which resync is not
		/// running, the operation-id is "update-relationship".
		/// 
		/// If the update is triggered on relation for which resync is
		/// running
		/// to resume a failed resync operation, then this operation-id
		/// would be
		/// either "restart-relationship" or "checkpoint-relationship"
		/// depending on whether the failure was non-recoverable or
		/// recoverable respectively. 
		/// </para>
		/// </summary>
		[XmlElement("result-operation-id")]
		public String ResultOperationId
		{
			get { return this.ResultOperationIdField; }
			// The value is update-relationship when no resync is running. During a resync,
			// restart-relationship marks a non-recoverable failure and checkpoint-relationship a
			// recoverable one.
			set { this.ResultOperationIdField = value; }
		}
		/// <summary>
		/// msapi/snapmirror-update-iter-info/snapmirror-key
		/// 
		/// <para>
		///  snapmirror-info object of a snapmirror relationship whose
		/// update is failed to be triggered. This element is an element
		/// of msapi/snapmirror-update-iter-info-Array object.
		/// </para>
		/// </summary>
		[XmlElement("snapmirror-key")]
		public SnapmirrorInfo SnapmirrorKey
		{
			get { return this.SnapmirrorKeyField; }
			// Identifies the relationship whose update could not be triggered.
			set { this.SnapmirrorKeyField = value; }
		}
		/// <summary>
		/// msapi/snapmirror-update-iter-info/status
		/// 
		/// <para>
		///  Status of the snapmirror transfer for update request.+
		/// +"failed" "succeeded"
		/// 
		/// + 
		/// + "failed" - This status indicates that manually updating the
		/// snapmirror relationship is failed. Check the error-code and
		/// the error-message or the result-operation-id for more
		/// information on the error.
		/// + "succeeded" - This status is returned when the job for
		/// update of the relationship is started in background.
		/// </para>
		/// </summary>
		[XmlElement("status")]
		public String Status
		{
			get { return this.StatusField; }
			// succeeded only means the background job started, not that the transfer finished. On
			// failed, read ErrorCode, ErrorMessage or ResultOperationId.
			set { this.StatusField = value; }
		}
	} // SnapmirrorUpdateIterInfo
} // GaldaLor.Filer.Cluster.Snapmirror
