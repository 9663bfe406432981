using System.Net;

namespace GaldaLor
{
	/// <summary>
	/// Enumeration for supported Data ONTAP and DFM server access protocol.
	/// </summary>
	public enum ServerProtocol
	{
		/// <summary>
		/// Normal HyperText Transmission Protocol
		/// </summary>
		HTTP,

		/// <summary>
		/// Secured Socket Level HTTP.
		/// </summary>
		HTTPS,
	}

	/// <summary>
	/// Specifies default TCP port numbers for supported Data ONTAP and DFM server.
	/// </summary>
	public enum ServerPort
	{
		/// <summary>
		/// Default TCP port number for secured HTTP access to Data ONTAP 
		/// management functions.
		/// </summary>
		HttpsOntapSecurePort = 443,

		/// <summary>
		/// Default TCP port number for unsecured HTTP access to Data ONTAP
		/// management functions.
		/// </summary>
		HttpOntapUnsecurePort = 80,

		/// <summary>
		/// Default TCP port number for secured HTTP access to DFM functions.
		/// </summary>
		HttpsDfmSecurePort = 8488,

		/// <summary>
		/// Default TCP port number for unsecured HTTP access to DFM functions.
		/// </summary>
		HttpDfmUnsecurePort = 8088,

		/// <summary>
		/// Default TCP port number for secured HTTP access to OCUM functions.
		/// </summary>
		HttpsOcumSecurePort = 443
	}

	/// <summary>
	/// <para>
	///     Common interface for Data ONTAP server and DFM server.
	/// </para>
	/// <para>
	///     Defines protocol and functions necessary to identify server-side 
	///     protocol in use and connection information to TCP endpoint.
	/// </para>
	/// </summary>
	public interface INaServer
	{
		/// <summary>
		/// Gets Data ONTAP access protocol type.
		/// </summary>
		ServerProtocol Protocol { get; }

		/// <summary>
		/// Gets filer or DFM system TCP/IP name.
		/// </summary>
		string Name { get; }

		/// <summary>
		/// Gets filer or DFM system IP address.
		/// </summary>
		IPAddress Address { get; }

		/// <summary>
		/// Gets Data OnTAP or DFM server access port number.
		/// </summary>
		int Port { get; }

		/// <summary>
		/// Gets access credentials.
		/// </summary>
		NetworkCredential Credentials { get; }

		/// <summary>
		/// Gets a boolean value indicating if the library has been directed
		/// to use unauthenticated HTTP connection to access Data ONTAP or DFM
		/// server.
		/// </summary>
	    bool ForceUseUnsecure { get; }

		/// <summary>
		/// Handles encoding/decoding specific access handling to invoke Data ONTAP
		/// or DFM remotely.
		/// </summary>
		/// <param name="req">Request instance.</param>
		/// <param name="resultType">Response System.Type instance.</param>
		/// <returns>Response instance.</returns>
		object Invoke(object req, System.Type resultType);
	}
}
