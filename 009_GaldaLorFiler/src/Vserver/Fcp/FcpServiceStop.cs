using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Fcp
{
	///<summary>
	/// Stops FCP data traffic for the Vserver.
	///
	/// <p>Possible Input Errors:
	///  <br>
	/// EFCP_SERVICE_NOT_EXIST - The fcp service does not exist. 
	/// <br></p>
	/// <p>Possible Errors:</p>
	/// <ul>
    ///  <li>
    ///EINTERNALERROR - An internal error has occurred.
    ///  </li><br>
    ///  <li>
    ///EVSERVERSTATE - The operation requires Vserver to be in a partially active state.
    ///  </li><br>
    ///</ul>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT892504</jira>
	///
	[XmlRoot("fcp-service-stop")]
	public class FcpServiceStop : GaldaLor.NaApi<FcpServiceStopResult>
	{
		#region properties
		#endregion properties
	}

	/// <summary>
	/// No inputs and no outputs. It fails with EFCP_SERVICE_NOT_EXIST when there is no FCP service,
	/// and with EVSERVERSTATE when the Vserver is not in the partially active state it requires.
	/// </summary>
	[XmlRoot("results")]
	public class FcpServiceStopResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
