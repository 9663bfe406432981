namespace GaldaLor.Filer.Vserver.Cifs
{
    using global::System.Xml.Serialization;
    using global::System.Xml.Schema;
    /// <summary>
	///Stop the CIFS server on the specified Vserver.<br>
	///
	///Possible error: 1000036682 - CIFS stop operation is already in progress for this VServer.
	///<p>Attributes: non-required, write-once<p>Can be used as query: True<p>Failure when attribute in query and not supported: False<p>
	///
	///</summary>
	[XmlRoot("cifs-server-stop")]
	public class CifsServerStop : NaApi<CifsServerStopResult>
	{

	}

	/// <summary>
	/// Declares no members of its own, so a stop call reports nothing beyond what ApiResult
	/// carries.
	/// </summary>
	[XmlRoot("results")]
	public class CifsServerStopResult : ApiResult {
	}
}
