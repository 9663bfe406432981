using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	////
	// This API reboots a node in a cluster. By default, the node reboot
	// operation is non-destructive. This API is to be used only for non-destructive
	// node reboot. Node panic or panic triggered by any other board is
	// destructive node reboot. In this situation, it is preferred that we do the
	// node reboot non-destructive by running the CLI/ZAPI to reboot the node.
	//
	[XmlRoot("system-node-reboot")]
	public partial class SystemNodeReboot
		: NaApi<GaldaLor.Filer.Cluster.System.SystemNodeRebootResult>
	{
		private bool? IgnoreQuorumWarningsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreQuorumWarningsSpecified;
		private bool? IsDumpField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDumpSpecified;
		private bool? IsInhibitTakeoverField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInhibitTakeoverSpecified;
		private bool? IsSkipLifMigrationBeforeRebootField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSkipLifMigrationBeforeRebootSpecified;
		private string NodeField;
		private string ReasonField;
		////
		// Ignores the warnings due to loss of quorum.
		//
		// This is an optional element.

		[XmlElement("ignore-quorum-warnings")]
		public bool? IgnoreQuorumWarnings {
			// Setting true lets the reboot go ahead despite quorum-loss warnings. Any assignment,
			// null included, flags the element as specified.
			get { return this.IgnoreQuorumWarningsField; }
			set {
				this.IgnoreQuorumWarningsField = value;
				this.IgnoreQuorumWarningsSpecified = true;
			}
		}
		
		////
		// Produces a core dump and then reboots.
		//
		// This is an optional element.

		[XmlElement("is-dump")]
		public bool? IsDump {
			get { return this.IsDumpField; }
			set {
				this.IsDumpField = value;
				this.IsDumpSpecified = true;
			}
		}
		
		////
		// If this node is taken over by its partner do
		// not reboot the partner before this node reboots.
		// The default is: <code>false</code>
		//
		// This is an optional element.

		[XmlElement("is-inhibit-takeover")]
		public bool? IsInhibitTakeover {
			get { return this.IsInhibitTakeoverField; }
			set {
				this.IsInhibitTakeoverField = value;
				// If this is never assigned, the element is not sent and the server default of
				// false applies.
				this.IsInhibitTakeoverSpecified = true;
			}
		}
		
		////
		// LIF traffic is disturbed when logical interfaces will be
		// moved to other nodes before reboot. If user do not want
		// that to happen we can skip LIF migration.
		//
		// This is an optional element.

		[XmlElement("is-skip-lif-migration-before-reboot")]
		public bool? IsSkipLifMigrationBeforeReboot {
			get { return this.IsSkipLifMigrationBeforeRebootField; }
			set {
				this.IsSkipLifMigrationBeforeRebootField = value;
				// Setting true skips moving LIFs to other nodes before the reboot.
				this.IsSkipLifMigrationBeforeRebootSpecified = true;
			}
		}
		
		////
		// Name of the node on which to do the node reboot.

		[XmlElement("node")]
		public string Node {
			// Required; this names the node to reboot. SystemNodeRebootResult adds no members, so
			// the outcome is read through ApiResult alone.
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}
		
		////
		// The reason for running this API.
		//
		// This is an optional element.

		[XmlElement("reason")]
		public string Reason {
			get { return this.ReasonField; }
			// Free text sent with the request. Null leaves the element out, because XmlSerializer
			// skips null strings.
			set { this.ReasonField = value; }
		}
	}
	
	////
	// The ZAPI response for SystemNodeReboot.
	[XmlRoot("results")]
	public class SystemNodeRebootResult : GaldaLor.ApiResult {
	}
}
