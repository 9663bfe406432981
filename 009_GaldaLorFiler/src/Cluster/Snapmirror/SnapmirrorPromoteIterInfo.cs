using System;
using System.Xml.Serialization;
using System.Xml;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	/// <summary>
	/// cDotTypedefs/snapmirror-promote-iter-info: 
	/// <para>
	/// Information about a promoted relationship from snapmirror-promote API.
	/// </para>
	/// </summary>
	[XmlRoot("snapmirror-promote-iter-info")]
	public partial class SnapmirrorPromoteIterInfo : NaSerializable
	{
		private Nullable<Int64> ErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private String ErrorMessageField;
		private SnapmirrorInfo SnapmirrorKeyField;
		/// <summary>
		/// msapi/snapmirror-promote-iter-info/error-code
		/// 
		/// <para>
		///  The error code associated with the snapmirror promote
		/// process on this relationship. For status failed, this
		/// indicates the reason why the snapmirror promote operation
		/// failed. 
		/// </para>
		/// </summary>
		[XmlElement("error-code")]
		public Nullable<Int64> ErrorCode
		{
			get { return this.ErrorCodeField; }
			// Meaningful for a failed promote, where it gives the reason; read it together with
			// ErrorMessage.
			set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true; }
		}
		/// <summary>
		/// msapi/snapmirror-promote-iter-info/error-message
		/// 
		/// <para>
		///  The error message associated with the snapmirror promote
		/// process on this relationship. For status failed, this
		/// indicates the reason why the snapmirror promote operation
		/// failed. 
		/// </para>
		/// </summary>
		[XmlElement("error-message")]
		public String ErrorMessage
		{
			get { return this.ErrorMessageField; }
			set { this.ErrorMessageField = value; }
		}
		/// <summary>
		/// msapi/snapmirror-promote-iter-info/snapmirror-key
		/// 
		/// <para>
		///  snapmirror-info object representing the relationship
		/// information.
		/// </para>
		/// </summary>
		[XmlElement("snapmirror-key")]
		public SnapmirrorInfo SnapmirrorKey
		{
			get { return this.SnapmirrorKeyField; }
			// The relationship this entry reports on, as a SnapmirrorInfo. Expect one entry per
			// relationship.
			set { this.SnapmirrorKeyField = value; }
		}
	} // SnapmirrorPromoteIterInfo
} // GaldaLor.Filer.Cluster.Snapmirror
