using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.System
{
	////
	// This API powers-off a node in a cluster. 
	//
	[XmlRoot("system-node-shutdown")]
	public partial class SystemNodeShutdown
		: NaApi<GaldaLor.Filer.Cluster.System.SystemNodeShutdownResult>
	{
		private bool? IgnoreQuorumWarningsField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreQuorumWarningsSpecified;
		private bool? IsDumpField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDumpSpecified;
		private bool? IsInhibitTakeoverField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsInhibitTakeoverSpecified;
		private bool? IsSkipLifMigrationBeforeShutdownField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSkipLifMigrationBeforeShutdownSpecified;
		private string NodeField;
		private string ReasonField;
		////
		// Ignores the warnings due to loss of quorum.
		//
		// This is an optional element.

		[XmlElement("ignore-quorum-warnings")]
		public bool? IgnoreQuorumWarnings {
			// Setting true lets the power-off go ahead despite quorum-loss warnings. Any
			// assignment, null included, flags the element as specified.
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
		// not reboot the partner before this node powers-off.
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
		// moved to other nodes before shutdown. If user do not want
		// that to happen we can skip LIF migration.
		//
		// This is an optional element.

		[XmlElement("is-skip-lif-migration-before-shutdown")]
		public bool? IsSkipLifMigrationBeforeShutdown {
			get { return this.IsSkipLifMigrationBeforeShutdownField; }
			set {
				this.IsSkipLifMigrationBeforeShutdownField = value;
				// Setting true skips moving LIFs to other nodes before the power-off.
				this.IsSkipLifMigrationBeforeShutdownSpecified = true;
			}
		}
		
		////
		// Name of the node on which to do the node shutdown.

		[XmlElement("node")]
		public string Node {
			// Required; this is the node to power off. The result type adds no members, so success
			// or failure shows only through ApiResult.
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
	// The ZAPI response for SystemNodeShutdown.
	[XmlRoot("results")]
	public class SystemNodeShutdownResult : GaldaLor.ApiResult {
	}
}
