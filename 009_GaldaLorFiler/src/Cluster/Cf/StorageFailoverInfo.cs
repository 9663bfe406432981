namespace GaldaLor.Filer.Cluster.Cf {
using global::System.Xml;
using global::System.Collections.Generic;
using global::System.Xml.Serialization;


/// <summary>
///    Storage failover information of a node
/// </summary>
[XmlRoot("storage-failover-info")]
public partial class StorageFailoverInfo : NaSerializable{
	private GivebackRelatedInfo SfoGivebackInfoField;
	private InterconnectRelatedInfo SfoInterconnectInfoField;
	private NodeRelatedInfo SfoNodeInfoField;
	private OptionsRelatedInfo SfoOptionsInfoField;
	private StorageRelatedInfo SfoStorageInfoField;
	private TakeoverRelatedInfo SfoTakeoverInfoField;

	//Constructor
	public StorageFailoverInfo() {}






	/// <summary>
	///Data for each possible state of giveback
	/// </summary>
	[XmlElement("sfo-giveback-info")]
	public GivebackRelatedInfo SfoGivebackInfo {
    	get {
        	return this.SfoGivebackInfoField;
        }
        set {
        	// The six sfo-* sections are independent elements. Any one missing from the response
        	// leaves only that property unassigned.
        	this.SfoGivebackInfoField = value;
      	}
  	}	




	/// <summary>
	///Data for each possible state of interconnect
	/// </summary>
	[XmlElement("sfo-interconnect-info")]
	public InterconnectRelatedInfo SfoInterconnectInfo {
    	get {
        	return this.SfoInterconnectInfoField;
        }
        set {
        	// None of these reference-type properties carries a Specified flag; a null value
        	// simply omits its section.
        	this.SfoInterconnectInfoField = value;
      	}
  	}	




	/// <summary>
	///List of nodes and additional related node information
	///node-uuid can be used to determine if the node is in the cluster
	/// </summary>
	[XmlElement("sfo-node-info")]
	public NodeRelatedInfo SfoNodeInfo {
    	get {
        	return this.SfoNodeInfoField;
        }
        set {
        	this.SfoNodeInfoField = value;
      	}
  	}	




	/// <summary>
	///Info for the failover options
	/// </summary>
	[XmlElement("sfo-options-info")]
	public OptionsRelatedInfo SfoOptionsInfo {
    	get {
        	return this.SfoOptionsInfoField;
        }
        set {
        	this.SfoOptionsInfoField = value;
      	}
  	}	




	/// <summary>
	///Data for captured storage (if storage is present in a capture state)
	/// </summary>
	[XmlElement("sfo-storage-info")]
	public StorageRelatedInfo SfoStorageInfo {
    	get {
        	return this.SfoStorageInfoField;
        }
        set {
        	// This holds data only for storage in a capture state, per the summary above. Code
        	// reading it should allow for the section being absent.
        	this.SfoStorageInfoField = value;
      	}
  	}	




	/// <summary>
	///Data for each possible state of takeover
	/// </summary>
	[XmlElement("sfo-takeover-info")]
	public TakeoverRelatedInfo SfoTakeoverInfo {
    	get {
        	return this.SfoTakeoverInfoField;
        }
        set {
        	this.SfoTakeoverInfoField = value;
      	}
  	}	


}
}
