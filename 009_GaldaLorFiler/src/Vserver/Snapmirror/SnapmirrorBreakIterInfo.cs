/*
 * Per-item record under a snapmirror-break-iter-info element. It pairs a SnapmirrorInfo key with
 * an error-code, an error-message and a result-operation-id for that item.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Snapmirror;

namespace GaldaLor.Filer.Vserver.Snapmirror
{
	/// <remarks/>
	[XmlRoot("snapmirror-break-iter-info")]
	public partial class SnapmirrorBreakIterInfo : NaSerializable
	{
		private long? ErrorCodeField;
		/// <summary>
		/// Becomes true once ErrorCode is assigned or read from XML, and stays false when a reply
		/// has no error-code element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		private string ResultOperationIdField;
		/// <summary>
		/// The snapmirror-key child is a full SnapmirrorInfo object, not a plain identifier string.
		/// </summary>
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
