/*
 * Holds the result of one sub-operation from a snapmirror modify-iter call, read from XML by
 * XmlSerializer: an error code and message, an operation id, and the SnapmirrorInfo key that names
 * the relationship it applies to.
 */
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Snapmirror
{
	[XmlRoot("snapmirror-modify-iter-info")]
	public partial class SnapmirrorModifyIterInfo
		: GaldaLor.NaSerializable
	{
		private long? ErrorCodeField;
		/// <summary>
		/// XmlSerializer writes error-code only while this flag is true. The setter below raises it
		/// on any assignment, even null, and it can be reset to false by hand.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
		private string ErrorMessageField;
		private string ResultOperationIdField;
		private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKeyField;
		////
		// Error code for this particular sub-operation failure

		[XmlElement("error-code")]
		public long? ErrorCode {
			get { return this.ErrorCodeField; }
			set {
				this.ErrorCodeField = value;
				// Raising the flag here keeps a value assigned in code from being dropped silently
				// when the object is serialized.
				this.ErrorCodeSpecified = true;
			}
		}
		
		////
		// Human-readable explanation of this particular sub-operation failure

		[XmlElement("error-message")]
		public string ErrorMessage {
			get { return this.ErrorMessageField; }
			set { this.ErrorMessageField = value; }
		}
		
		////
		// Not Available

		[XmlElement("result-operation-id")]
		public string ResultOperationId {
			get { return this.ResultOperationIdField; }
			set { this.ResultOperationIdField = value; }
		}
		
		////
		// Key attributes of a snapmirror object.

		[XmlElement("snapmirror-key")]
		public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorInfo SnapmirrorKey {
			get { return this.SnapmirrorKeyField; }
			set { this.SnapmirrorKeyField = value; }
		}
	}
}
