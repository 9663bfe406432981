namespace GaldaLor.Filer.Cluster.ConfigBackup {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Gets details of the config backup file that is present on a node.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("config-backup-info-get-iter") ]
///ONTAPI version 1.16
public partial class ConfigBackupInfoGetIter : NaApi<ConfigBackupInfoGetIterResult>  {
	private long? MaxRecordsField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	private ConfigBackupInfoType QueryField;
	private string TagField;
	private ConfigBackupInfoType DesiredAttributesField;





	///The maximum number of records to return in this call. Default: 20
	///Range: [0..2^32-1]
	[XmlElement("max-records")]
	public long? MaxRecords {
    	get {
        	return this.MaxRecordsField;
        }
        set {
        	this.MaxRecordsField = value;
        	// Every assignment marks max-records for output. If it is never assigned, the element
        	// is omitted and the server returns up to 20 records per call.
        	this.MaxRecordsSpecified = true;
      	}
  	}	




	///This element allows filtering on the config backup
	///file attributes. Only the config backup files that match
	///the specified values are returned.
	[XmlElement("query")]
	public ConfigBackupInfoType Query {
    	get {
        	return this.QueryField;
        }
        set {
        	// Only backup files matching the values set on this object are returned. A null value
        	// sends no query element.
        	this.QueryField = value;
      	}
  	}	



	///Tag from previous iteration.
	///Default: ""
	[XmlElement("tag")]
	public string Tag {
    	get {
        	return this.TagField;
        }
        set {
        	// Send an empty or null tag on the first call; afterwards use the NextTag of the
        	// previous result.
        	this.TagField = value;
      	}
  	}	



	///Specifies the attributes that should be returned for each config backup file.
	/// This follows the same structure as an input filter, with the exception that 
	/// wild-cards are not supported.
	///Default:
	///null
	///All attributes are returned if desired-attributes element
	///is not specified.
	[XmlElement("desired-attributes")]
	public ConfigBackupInfoType DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-08006-config-backup-get-endpoint-not-available
///
///
///
///Unable to retrieve config backup information from the node
///
///
///
///This version of Data ONTAP does not support getting config backup information
///
///
///from the node.
///
///
///This might be because it is a mixed version cluster with nodes running earlier
///
///
///version of Data ONTAP.
///
///
///
///Wait for all the nodes in the cluster to be upgraded with the latest version
///
///
///of Data ONTAP and then reissue this command. If the problem persists, please
///
///
///contact technical support.
///
///
[XmlRoot("results")]
public partial class ConfigBackupInfoGetIterResult : ApiResult{
	private string NextTagField;
	private long? NumRecordsField;
	private ConfigBackupInfoType[] AttributesListField;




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
        	// Paging stops when this is null or empty. Otherwise feed it back into Tag on the next
        	// call.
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
        	// This counts the entries in AttributesList for this call only. For example, it is 20
        	// when a full page of the default size came back.
        	this.NumRecordsField = value;
      	}
  	}	





	/// <summary>
	///Information about each config backup file.
	/// </summary>
	[XmlArray("attributes-list")]
	[XmlArrayItem("config-backup-info-type")]
	public ConfigBackupInfoType[] AttributesList {
    	get {
        	return this.AttributesListField;
        }
        set {
        	this.AttributesListField = value;
      	}
  	}	
}

}
