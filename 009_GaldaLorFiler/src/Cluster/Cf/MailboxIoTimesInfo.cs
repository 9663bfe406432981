using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
	[XmlRoot("mailbox-io-times-info")]
	public partial class MailboxIoTimesInfo : NaSerializable {
		private Nullable<long> NormalField;
		private Nullable<long> TransitionField;
		/// <summary>
		///Mailbox I/O Normal Mode
		///
		///Mailbox I/O Time. Normal Mode running.
		///
		///</summary>
		[XmlElement("normal")]
		public Nullable<long> Normal {
			// Normal and Transition are nullable longs, and null means the reply left that element
			// out.
			get { return this.NormalField; }
			set { this.NormalField = value; }
		}

		/// <summary>
		///Mailbox I/O Transition Mode
		///
		///Mailbox I/O Time. Transition Mode running.
		///
		///</summary>
		[XmlElement("transition")]
		public Nullable<long> Transition {
			get { return this.TransitionField; }
			set { this.TransitionField = value; }
		}

		public MailboxIoTimesInfo() {
		}
	}

} // end namespace
