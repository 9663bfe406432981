/*
 * Describes the active scanner pool settings for one Vserver as an XML-mapped record: timeouts and
 * a retry limit as optional longs, and lists of privileged users, scanner pools and server
 * addresses. Each optional long has a public Specified flag that its setter raises, and
 * XmlSerializer checks that flag to decide whether to emit the element. The arrays and the string
 * are omitted only when null.
 */
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	////
	// Active scanner pool information for a specific Vserver.
	//
	[XmlRoot("vscan-active-scanner-pool-info")]
	public partial class VscanActiveScannerPoolInfo
		: GaldaLor.NaSerializable
	{
		private long? MaxSessionSetupRetriesField;
		/// <summary>
		/// Any assignment to MaxSessionSetupRetries raises this flag, even an assignment of null.
		/// Setting it back to false drops the element from output without clearing the value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSessionSetupRetriesSpecified;
		/// <summary>
		/// Serialized as a privileged-users wrapper with one privileged-user element per entry. An
		/// empty array gives an empty wrapper, while null gives no wrapper at all.
		/// </summary>
		private string[] PrivilegedUsersField;
		private long? RequestTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RequestTimeoutSpecified;
		private long? ScanQueueTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanQueueTimeoutSpecified;
		private string[] ScannerPoolsField;
		/// <summary>
		/// Each entry becomes its own ip-address element inside the servers wrapper.
		/// </summary>
		private string[] ServersField;
		private long? SessionSetupTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionSetupTimeoutSpecified;
		private long? SessionTeardownTimeoutField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SessionTeardownTimeoutSpecified;
		private string VserverField;
		////
		// This is an optional element.

		[XmlElement("max-session-setup-retries")]
		public long? MaxSessionSetupRetries {
			get { return this.MaxSessionSetupRetriesField; }
			set {
				this.MaxSessionSetupRetriesField = value;
				this.MaxSessionSetupRetriesSpecified = true;
			}
		}
		
		////
		// Contains the list of privileged-user entries.

		[XmlArray("privileged-users"), XmlArrayItem("privileged-user")]
		public string[] PrivilegedUsers {
			get { return this.PrivilegedUsersField; }
			set { this.PrivilegedUsersField = value; }
		}
		
		////
		// This is an optional element.

		[XmlElement("request-timeout")]
		public long? RequestTimeout {
			get { return this.RequestTimeoutField; }
			set {
				this.RequestTimeoutField = value;
				this.RequestTimeoutSpecified = true;
			}
		}
		
		////
		// This is an optional element.

		[XmlElement("scan-queue-timeout")]
		public long? ScanQueueTimeout {
			get { return this.ScanQueueTimeoutField; }
			set {
				this.ScanQueueTimeoutField = value;
				this.ScanQueueTimeoutSpecified = true;
			}
		}
		
		////
		// Contains the list of scanner pools.

		[XmlArray("scanner-pools"), XmlArrayItem("scanner-pool")]
		public string[] ScannerPools {
			get { return this.ScannerPoolsField; }
			set { this.ScannerPoolsField = value; }
		}
		
		////
		// Contains the list of IP addresses

		[XmlArray("servers"), XmlArrayItem("ip-address")]
		public string[] Servers {
			get { return this.ServersField; }
			set { this.ServersField = value; }
		}
		
		////
		// This is an optional element.

		[XmlElement("session-setup-timeout")]
		public long? SessionSetupTimeout {
			get { return this.SessionSetupTimeoutField; }
			set {
				this.SessionSetupTimeoutField = value;
				this.SessionSetupTimeoutSpecified = true;
			}
		}
		
		////
		// This is an optional element.

		[XmlElement("session-teardown-timeout")]
		public long? SessionTeardownTimeout {
			get { return this.SessionTeardownTimeoutField; }
			set {
				this.SessionTeardownTimeoutField = value;
				this.SessionTeardownTimeoutSpecified = true;
			}
		}
		
		/// <summary>
		/// Vserver has no Specified flag, so it is written whenever it is not null.
		/// </summary>
		[XmlElement("vserver")]
		public string Vserver {
			get { return this.VserverField; }
			set { this.VserverField = value; }
		}
	}
}
