using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
	/// <summary>
	/// Retransmit a previously-generated autosupport identified by node name and sequence number.  Can optionally be limited to only sending a small,
	/// critical subset of the original message.
	///
	/// Available only on cluster-fs systems.
	/// </summary>
	/// <param name="NodeName">
	/// The name of the node that generated the autosupport to be retransmitted.<br /><br />
	/// </param>
	/// <param name="SeqNum">
	/// The sequence number of the autosupport to be retransmitted.<br /><br />
	/// </param>
	/// <param name="SizeLimit">
	/// If present, only that many bytes or less of the original message will be transmitted. In that case, only the most critical portions of
	/// the message will be sent. This option is intended to aid completing delivery of important messages over a constrained link and shouldn't
	/// be confused with the message and partner size limits consulted during normal non-retransmission autosupport deliveries.<br /><br />
	/// </param>
	/// <param name="Uri">
	/// Destination address to send message in addition to autosupport configuration.  HTTP, HTTPS, and TLS-protected SMTP are supported. Use the same syntax as the 'smtp-hosts" option in an Autosupport configuration.<br /><br />
	/// </param>
	[XmlRoot("autosupport-history-retransmit")]
	public partial class AutosupportHistoryRetransmit : NaApi<AutosupportHistoryRetransmitResult> {
		private string NodeNameField;
		private Nullable<decimal> SeqNumField;
		private Nullable<decimal> SizeLimitField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeLimitSpecified;
		private string UriField;
		/// <summary>
		///The name of the node that generated the autosupport to be retransmitted.<br /><br />
		///</summary>
		[XmlElement("node-name")]
		public string NodeName {
			get { return this.NodeNameField; }
			// NodeName and SeqNum together pick one stored autosupport message, so both are
			// needed.
			set { this.NodeNameField = value; }
		}

		/// <summary>
		///The sequence number of the autosupport to be retransmitted.<br /><br />
		///</summary>
		[XmlElement("seq-num")]
		public Nullable<decimal> SeqNum {
			get { return this.SeqNumField; }
			// SeqNum is decimal, which holds large sequence numbers without overflow.
			set { this.SeqNumField = value; }
		}

		/// <summary>
		///If present, only that many bytes or less of the original message will be transmitted. In that case, only the most critical portions of
		///the message will be sent. This option is intended to aid completing delivery of important messages over a constrained link and shouldn't
		///be confused with the message and partner size limits consulted during normal non-retransmission autosupport deliveries.<br /><br />
		///</summary>
		[XmlElement("size-limit")]
		public Nullable<decimal> SizeLimit {
			get { return this.SizeLimitField; }
			// The limit is in bytes. For example, 65536 sends at most 64 KiB, keeping only the
			// most critical portions. Leave it unassigned to resend the whole message.
			set { this.SizeLimitField = value; SizeLimitSpecified = true; }
		}

		/// <summary>
		///Destination address to send message in addition to autosupport configuration.  HTTP, HTTPS, and TLS-protected SMTP are supported. Use the same syntax as the 'smtp-hosts" option in an Autosupport configuration.<br /><br />
		///</summary>
		[XmlElement("uri")]
		public string Uri {
			get { return this.UriField; }
			// Uri adds a destination beyond the configured ones and does not replace them.
			set { this.UriField = value; }
		}

		public AutosupportHistoryRetransmit() {
		}
	}

	/// <summary>
	/// The result declares no members of its own.
	/// </summary>
	[XmlRoot("results")]
	public class AutosupportHistoryRetransmitResult : ApiResult {

	}

} // end namespace
