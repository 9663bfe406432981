using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	/// <summary>
	/// cDotTypedefs/snapmirror-release-iter-info: 
	/// <para>
	/// MSAPI/snapmirror-release-iter-info
	/// </para>
	/// </summary>
	[XmlRoot("snapmirror-release-iter-info")]
	public partial class SnapmirrorReleaseIterInfo : NaSerializable
	{
		private Nullable<Int64> ErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private String ErrorMessageField;
		private String ResultOperationIdField;
		private SnapmirrorDestinationInfo SnapmirrorKeyField;
		/// <summary>
		/// msapi/snapmirror-release-iter-info/error-code
		/// 
		/// <para>
		///  The error code of the release. See error-message for
		/// details.
		/// </para>
		/// </summary>
		[XmlElement("error-code")]
		public Nullable<Int64> ErrorCode
		{
			get { return this.ErrorCodeField; }
			// Pairs with ErrorMessage, which holds the readable form of this code.
			set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
		}
		/// <summary>
		/// msapi/snapmirror-release-iter-info/error-message
		/// 
		/// <para>
		///  Human readable error message.
		/// </para>
		/// </summary>
		[XmlElement("error-message")]
		public String ErrorMessage
		{
			get { return this.ErrorMessageField; }
			set { this.ErrorMessageField = value; }
		}
		/// <summary>
		/// msapi/snapmirror-release-iter-info/result-operation-id
		/// 
		/// <para>
		///  The operation ID for this particular release operation
		/// that can be used to retrieve more information on the status
		/// of this operation.
		/// </para>
		/// </summary>
		[XmlElement("result-operation-id")]
		public String ResultOperationId
		{
			get { return this.ResultOperationIdField; }
			// Keep this id to look up the state of this particular release later.
			set { this.ResultOperationIdField = value; }
		}
		/// <summary>
		/// msapi/snapmirror-release-iter-info/snapmirror-key
		/// </summary>
		[XmlElement("snapmirror-key")]
		public SnapmirrorDestinationInfo SnapmirrorKey
		{
			get { return this.SnapmirrorKeyField; }
			// Unlike the update and promote results, the key here is a SnapmirrorDestinationInfo
			// rather than a SnapmirrorInfo.
			set { this.SnapmirrorKeyField = value; }
		}
	} // SnapmirrorReleaseIterInfo
} // GaldaLor.Filer.Cluster.Snapmirror
