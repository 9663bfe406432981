namespace GaldaLor.Filer.Cluster.ClusterPeer {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Queries cluster peer health information. This API drills down
///health issues for peers that are not healthy. Such health issues include
///a peer being down, one or more peering networks being down,
///a peering network having low permissiveness, connectivity issues
///or a peering network misconfiguration on one or more nodes.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("cluster-peer-health-info-get-iter") ]
///ONTAPI version 1.0
public partial class ClusterPeerHealthInfoGetIter : NaApi<ClusterPeerHealthInfoGetIterResult>  {
	private long? MaxRecordsField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	private ClusterPeerHealthInfo QueryField;
	private string TagField;
	private ClusterPeerHealthInfo DesiredAttributesField;





	///Maximum number of records to return in a single call.
	///Range: [0..2^32-1].
	[XmlElement("max-records")]
	public long? MaxRecords {
    	get {
        	return this.MaxRecordsField;
        }
        set {
        	this.MaxRecordsField = value;
        	// Only assigned values reach the request; an untouched property omits max-records. The
        	// range tops out at 4294967295, which needs long rather than int.
        	this.MaxRecordsSpecified = true;
      	}
  	}	




	///The query for this API. This is an optional element, if not specified all
	///instances will be returned for the desired attributes, if specified a query
	///on a per peer basis will be done.
	[XmlElement("query")]
	public ClusterPeerHealthInfo Query {
    	get {
        	return this.QueryField;
        }
        set {
        	// A null value returns every peer. When set, matching is done per peer against the
        	// fields filled in.
        	this.QueryField = value;
      	}
  	}	



	///Tag from the previous iteration.
	[XmlElement("tag")]
	public string Tag {
    	get {
        	return this.TagField;
        }
        set {
        	// Leave this null on the first call, then copy NextTag from each result until it comes
        	// back empty.
        	this.TagField = value;
      	}
  	}	



	///This, if specified controls what elements are returned in the response
	///for each cluster peer. If not specified, we return all attributes.
	[XmlElement("desired-attributes")]
	public ClusterPeerHealthInfo DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-10422-cluster-connectivity-not-enough-nodes
///Local cluster does not have any active nodes in this cluster running Data ONTAP 8.2 or later.
///Check the status and version of the nodes in the cluster and retry the operation.
///
///naerr-10419-cluster-connectivity-get-iter-failed
///An internal error has occurred while collecting cluster peer health information.
///Retry the command. If the problem persists, contact technical support.
///
[XmlRoot("results")]
public partial class ClusterPeerHealthInfoGetIterResult : ApiResult{
	private string NextTagField;
	private long? NumRecordsField;
	private ClusterPeerHealthInfo[] AttributesListField;




	/// <summary>
	///Tag used to identify the next record. If this field is empty, then
	///no further records are present.
	///Range: [1..2^32-1].
	/// </summary>
	[XmlElement("next-tag")]
	public string NextTag {
    	get {
        	return this.NextTagField;
        }
        set {
        	// A null or empty value means the last page has been returned.
        	this.NextTagField = value;
      	}
  	}	




	/// <summary>
	///Number of records returned in this call.
	///Range: [0..2^32-1]
	/// </summary>
	[XmlElement("num-records")]
	public long? NumRecords {
    	get {
        	return this.NumRecordsField;
        }
        set {
        	this.NumRecordsField = value;
      	}
  	}	





	/// <summary>
	///Information about all the cluster peers
	/// </summary>
	[XmlArray("attributes-list")]
	[XmlArrayItem("cluster-peer-health-info")]
	public ClusterPeerHealthInfo[] AttributesList {
    	get {
        	return this.AttributesListField;
        }
        set {
        	// Filled from the cluster-peer-health-info children of attributes-list. Each entry
        	// holds only the fields requested through DesiredAttributes.
        	this.AttributesListField = value;
      	}
  	}	
}

}
