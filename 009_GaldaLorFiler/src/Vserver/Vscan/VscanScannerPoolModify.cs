using System.Xml.Serialization;


namespace GaldaLor.Filer.Vserver.Vscan
{
/// <summary>
/// Modifies a Vscan scanner pool in the local Vserver.
/// </summary>
[XmlRoot("vscan-scanner-pool-modify")]
public class VscanScannerPoolModify : GaldaLor.NaApi<VscanScannerPoolModifyResult>
{

	/// <summary>
	/// Each timeout and the retry count is sent only once assigned, so a modify leaves any
	/// unassigned setting out of the request.
	/// </summary>
	[XmlElement("max-session-setup-retries")]
	public long? MaxSessionSetupRetries
	{
		get { return maxSessionSetupRetries; }
		set { maxSessionSetupRetries = value; MaxSessionSetupRetriesSpecified = true; }
	}
	private long? maxSessionSetupRetries;
	/// <summary>
	/// Clearing this flag drops an assigned value from the request without resetting the stored
	/// number.
	/// </summary>
	[XmlIgnore]
	public bool MaxSessionSetupRetriesSpecified;

	/// <summary>
	/// If specified, this API will modify the
	/// list of privileged users for the given scanner pool
	/// to reflect the values given.
	/// </summary>
	[XmlArray("privileged-users")]
	[XmlArrayItem("privileged-user")]
	public string[] PrivilegedUsers { get; set; }

	[XmlElement("request-timeout")]
	public long? RequestTimeout
	{
		get { return requestTimeout; }
		set { requestTimeout = value; RequestTimeoutSpecified = true; }
	}
	private long? requestTimeout;
	[XmlIgnore]
	public bool RequestTimeoutSpecified;

	[XmlElement("scan-queue-timeout")]
	public long? ScanQueueTimeout
	{
		get { return scanQueueTimeout; }
		set { scanQueueTimeout = value; ScanQueueTimeoutSpecified = true; }
	}
	private long? scanQueueTimeout;
	[XmlIgnore]
	public bool ScanQueueTimeoutSpecified;

	/// <summary>
	/// Name of the scanner pool to operate on.
	/// </summary>
	[XmlElement("scanner-pool")]
	public string ScannerPool { get; set; }

	/// <summary>
	/// If specified, this API will modify the
	/// list of allowed servers for the given scanner pool
	/// to reflect the values given.
	/// </summary>
	[XmlArray("servers")]
	[XmlArrayItem("ip-address")]
	public string[] Servers { get; set; }

	/// <summary>
	/// Servers and PrivilegedUsers have no flag. A null array is left out, but an empty array is
	/// written as an empty element.
	/// </summary>
	[XmlElement("session-setup-timeout")]
	public long? SessionSetupTimeout
	{
		get { return sessionSetupTimeout; }
		set { sessionSetupTimeout = value; SessionSetupTimeoutSpecified = true; }
	}
	private long? sessionSetupTimeout;
	/// <summary>
	/// Assigning null still sets the flag, so the flag, not the value, decides whether the element
	/// is written.
	/// </summary>
	[XmlIgnore]
	public bool SessionSetupTimeoutSpecified;

	[XmlElement("session-teardown-timeout")]
	public long? SessionTeardownTimeout
	{
		get { return sessionTeardownTimeout; }
		set { sessionTeardownTimeout = value; SessionTeardownTimeoutSpecified = true; }
	}
	private long? sessionTeardownTimeout;
	[XmlIgnore]
	public bool SessionTeardownTimeoutSpecified;
}

}
