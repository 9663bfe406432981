namespace GaldaLor.Filer.Cluster.ClusterPeer {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Delete a cluster peer relationship.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("cluster-peer-delete") ]
///ONTAPI version 1.0
public partial class ClusterPeerDelete : NaApi<ClusterPeerDeleteResult>  {
	private string ClusterNameField;





	/// <summary>
	///Name of the peer cluster to delete.
	/// </summary>
	[XmlElement("cluster-name")]
	public string ClusterName {
    	get {
        	return this.ClusterNameField;
        }
        set {
        	// This names the remote peer cluster to delete. An unknown name yields naerr-10320,
        	// and a null value omits the element.
        	this.ClusterNameField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-10302-cluster-peer-delete-error
///Failed to delete cluster peer \"%s\": %s
///Failed to delete the matching cluster peer for the reason stated above
///
///naerr-10320-cluster-peer-not-found
///Specified cluster peer " is not available"
///Verify the cluster peer name
///
[XmlRoot("results")]
public class ClusterPeerDeleteResult : ApiResult{
}

}
