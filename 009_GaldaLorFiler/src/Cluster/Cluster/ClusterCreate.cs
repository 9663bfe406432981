namespace GaldaLor.Filer.Cluster.Cluster {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///
///The "cluster-create" API creates a single node cluster - Starting with DataONTAP 8.3, if no node-uuid is specified, the cluster created by this API would be a single
///node cluster and only the node on which this API is invoked is added to the cluster.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("cluster-create") ]
///ONTAPI version 1.0
public partial class ClusterCreate : NaApi<ClusterCreateResult>  {
	private string ClusterNameField;
	private string LicenseField;





	/// <summary>
	///The name to assign to this cluster.
	/// </summary>
	[XmlElement("cluster-name")]
	public string ClusterName {
    	get {
        	return this.ClusterNameField;
        }
        set {
        	// A null value omits cluster-name from the request. This class imposes no naming rule
        	// of its own.
        	this.ClusterNameField = value;
      	}
  	}	




	///A valid license is required for each node of a cluster.
	///To join an existing cluster, no license is needed.
	[XmlElement("license")]
	public string License {
    	get {
        	return this.LicenseField;
        }
        set {
        	// A license is needed for each node of a new cluster. Leave this null when joining an
        	// existing cluster, which drops the license element from the request.
        	this.LicenseField = value;
      	}
  	}	


}

///ONTAPI version 1.0
///Possible reason codes:
///naerr-00480-cluster-create-failed
///Cluster creation failed 
///
///naerr-01583-cluster-create-failed
///License Verification Failed
///
///naerr-02228-oper-already-in-progress
///Operation is already in progress:
///This error is returned when another instance of this operation is already in progress.
///
[XmlRoot("results")]
public class ClusterCreateResult : ApiResult{
}

}
