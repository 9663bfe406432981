namespace GaldaLor.Filer.Cluster.Aggr {
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Starting with ONTAP 9.0, this API is stubbed .
/// <p>
///This API suspends the verification of the specified aggregate, if currently running.
///Verification should be in RUNNING state.
///If verification for the specified aggregate was suspended earlier, this API will not do anything.We don't do client side validation, to check if verification is actually running at the time of this call
///or verification was suspended earlier. State of verification is changed to " Suspended Checkpoint ".
///Verification can resume after aggregate is online.
///
///
///Clustershell Usage:
///::;> aggr verify suspend  -aggregate <aggregate> | [aggregate parameter]
///(storage aggregate verify suspend)
///
///
///
///Behavior in 7 mode:
///
///In 7 mode, this API starts a scrub in suspended mode and panics the system. Before running this API you need
///to make sure the system is not in takeover state.This API internally, calls the ems 'scrub_start_suspend' and later the system will crash with
///the following panic string.<br>" Force suspending scrub<aggr> due to system freeze " .
///
///
///Please note that there are certain equivalence issues with "suspend" CLI and this API. In 7 mode, verification suspends during shutdown and server
///is booted up again. But in clustershell, it only allows suspending verification that is running.<br><br>
///
///
[XmlRoot("aggr-verify-suspend") ]
///ONTAPI version 1.0
public partial class AggrVerifySuspend : NaApi<AggrVerifySuspendResult>  {
	private string AggregateField;





	/// <summary>
	///Name of the aggregate to be suspended.
	/// </summary>
	[XmlElement("aggregate")]
	public string Aggregate {
    	// In 7 mode the same call starts a suspended scrub and then panics the system. Make sure
    	// the system is not in takeover state before sending it there.
    	get {
        	return this.AggregateField;
        }
        set {
        	// From ONTAP 9.0 the API is a stub, per the summary. In clustershell it applies only
        	// to a verification in RUNNING state, and suspending an already suspended one does
        	// nothing. No client-side check of the current state is made. On a mixed-version
        	// cluster the call returns naerr-09213. A null value omits the aggregate element.
        	this.AggregateField = value;
      	}
  	}	


}

///ONTAP API AggrVerifySuspend supports response type as one of the following
///naerr-01006-verification-not-supported
///Verification is not supported
///Verification is not supported
///
///
///naerr-01263-CFO-giveback-unclean
///Unclean shutdown detected from partner node
///Unclean shutdown detected from partner node
///
///
///naerr-09210-data-verification-not-available
///
///
///
///Data verification is not available
///
///
///
///Live data verification is not available because a giveback is in progress.
///
///
///Retry the command again after some time. If the problem persists contact customer support for further assistance.
///
///
///
///
///naerr-09211-minimum-system-version-not-available
///Operation is not available with 7-Mode.
///Operation is not available with 7-Mode.
///
///
///
///naerr-09213-verification-suspend-not-available
///Verification suspend not available
///
///
///Verification suspend not available on mixed version.
///
///
///Verification suspend is not available on mixed version.
///
///
///The issue likely occurred because verification suspend is not available on DOT versions
///
///before 8.3.x. Check the version of DOT on the nodes
///
///and retry the command after all the nodes in the cluster have been upgraded to 8.3.2.
///
///
[XmlRoot("results")]
public class AggrVerifySuspendResult : ApiResult{
}

}
