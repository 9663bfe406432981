/*
 * Per-item record under a snapmirror-modify-iter-info element, shaped like the break-iter record:
 * a SnapmirrorInfo key plus error-code, error-message and result-operation-id.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	/// <remarks/>
	[XmlRoot("snapmirror-modify-iter-info")]
	public partial class SnapmirrorModifyIterInfo : NaSerializable
	{
		private long? ErrorCodeField;
		/// <summary>
		/// Only ErrorCode carries a Specified flag. The two strings and the key are left out of
		/// serialized XML only by being null.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		private string ResultOperationIdField;
		private SnapmirrorInfo SnapmirrorKeyField;

		/// <remarks/>
		[XmlElement("error-code")]
		public long? ErrorCode
		{
			get
			{
				return this.ErrorCodeField;
			}
			set
			{
				this.ErrorCodeField = value;
				// Any assignment marks error-code for output, null included.
				this.ErrorCodeSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("error-message")]
		public string ErrorMessage
		{
			get
			{
				return this.ErrorMessageField;
			}
			set
			{
			    this.ErrorMessageField = value;
			}
		}

		/// <remarks/>
		[XmlElement("result-operation-id")]
		public string ResultOperationId
		{
			get
			{
				return this.ResultOperationIdField;
			}
			set
			{
			    this.ResultOperationIdField = value;
			}
		}

		/// <remarks/>
		[XmlElement("snapmirror-key")]
		public SnapmirrorInfo SnapmirrorKey
		{
			get
			{
				return this.SnapmirrorKeyField;
			}
			set
			{
			    this.SnapmirrorKeyField = value;
			}
		}
	}
}
