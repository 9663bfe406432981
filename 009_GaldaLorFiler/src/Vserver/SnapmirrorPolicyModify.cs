/*
 * Describes the snapmirror-policy-modify request for XmlSerializer. Policy name, comment, restart,
 * transfer priority and tries are strings, two optional booleans have Specified flags, and the
 * window size is a decimal. Its reply class declares no members.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Vserver
{
namespace SnapmirrorPolicy
{

	[XmlRoot("snapmirror-policy-modify")]
	public partial class SnapmirrorPolicyModify : NaApi<SnapmirrorPolicyModifyResult> {
		private string CommentField;
		private Nullable<bool> IgnoreAtimeField;
		/// <summary>
		/// The IgnoreAtime setter raises this flag, and until then ignore-atime is left out of the
		/// request. The same holds for is-network-compression-enabled and its flag.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreAtimeSpecified;
		private Nullable<bool> IsNetworkCompressionEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNetworkCompressionEnabledSpecified;
		private string PolicyNameField;
		private string RestartField;
		private string TransferPriorityField;
		/// <summary>
		/// Tries is a string, not a number, so any text is passed through without a range check.
		/// </summary>
		private string TriesField;
		/// <summary>
		/// This is a plain decimal with no Specified flag, unlike the nullable members, so
		/// XmlSerializer writes window-size-for-tdp-mirror on every request. It is written as 0
		/// when never assigned.
		/// </summary>
		private decimal WindowSizeForTdpMirrorField;

		[XmlElement("comment")]
		public string Comment {
			get {
				return this.CommentField;
			}
			set {
				this.CommentField = value;
			}
		}
		
		[XmlElement("ignore-atime")]
		public Nullable<bool> IgnoreAtime {
			get {
				return this.IgnoreAtimeField;
			}
			set {
				this.IgnoreAtimeField = value;
				this.IgnoreAtimeSpecified = true;
			}
		}
		
		[XmlElement("is-network-compression-enabled")]
		public Nullable<bool> IsNetworkCompressionEnabled {
			get {
				return this.IsNetworkCompressionEnabledField;
			}
			set {
				this.IsNetworkCompressionEnabledField = value;
				this.IsNetworkCompressionEnabledSpecified = true;
			}
		}
		
		[XmlElement("policy-name")]
		public string PolicyName {
			get {
				return this.PolicyNameField;
			}
			set {
				this.PolicyNameField = value;
			}
		}
		
		[XmlElement("restart")]
		public string Restart {
			get {
				return this.RestartField;
			}
			set {
				this.RestartField = value;
			}
		}
		
		[XmlElement("transfer-priority")]
		public string TransferPriority {
			get {
				return this.TransferPriorityField;
			}
			set {
				this.TransferPriorityField = value;
			}
		}
		
		[XmlElement("tries")]
		public string Tries {
			get {
				return this.TriesField;
			}
			set {
				this.TriesField = value;
			}
		}
		
		[XmlElement("window-size-for-tdp-mirror")]
		public decimal WindowSizeForTdpMirror {
			get {
				return this.WindowSizeForTdpMirrorField;
			}
			set {
				this.WindowSizeForTdpMirrorField = value;
			}
		}
		
		public SnapmirrorPolicyModify() {
		}
	}

	[XmlRoot("results")]
	public class SnapmirrorPolicyModifyResult : ApiResult {
		
		public SnapmirrorPolicyModifyResult() {
		}
	}
}
}
