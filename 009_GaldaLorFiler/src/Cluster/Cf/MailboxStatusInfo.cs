/*
 * Wraps a single mailbox-status string so it can be read from or written to a mailbox-status-info
 * element.
 */
namespace GaldaLor.Filer.Cluster.Cf {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("mailbox-status-info")]
	public partial class MailboxStatusInfo : NaSerializable {
		private string MailboxStatusField;
		[XmlElement("mailbox-status")]
		public string MailboxStatus {
			get { return MailboxStatusField; }
			set { MailboxStatusField = value; }
		}
	}
}
