namespace GaldaLor.Filer.Cluster.Cifs {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Gets the list of shareable cifs-symlink paths for the given
///volume and junction, with constraint given
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("cifs-symlink-get-iter") ]
///ONTAPI version 1.0
public partial class CifsSymlinkGetIter : NaApi<CifsSymlinkGetIterResult>  {
	private long? MaxRecordsField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	private CifsSymlink QueryField;
	private string TagField;
	private CifsSymlink DesiredAttributesField;





	///The maximum number of records to return in this call.
	///Default: 20<br>
	///Range: [0..2^32-1]
	[XmlElement("max-records")]
	public long? MaxRecords {
    	get {
        	return this.MaxRecordsField;
        }
        set {
        	this.MaxRecordsField = value;
        	// Assigning any value, even the default 20, sends max-records explicitly. Leaving the
        	// property untouched omits the element.
        	this.MaxRecordsSpecified = true;
      	}
  	}	




	/// <summary>
	///Specifies which cifs symlink paths to retrieve.
	///Default: empty cifs-symlink element
	/// </summary>
	[XmlElement("query")]
	public CifsSymlink Query {
    	get {
        	return this.QueryField;
        }
        set {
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
        	// Leave this null on the first call, then set it to the previous NextTag.
        	this.TagField = value;
      	}
  	}	



	/// <summary>
	///Specifies the attributes that should be returned for each cifs symlink path.
	///This follows the same structure as an input filter, with the
	///exception that wild-cards are not supported.
	///Default: empty cifs-symlink element
	/// </summary>
	[XmlElement("desired-attributes")]
	public CifsSymlink DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	// Wild-cards work in Query but not here. A field set on this object marks an attribute
        	// to return.
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-09109-cifs-symlink-entry-not-found
///No cifs-symlink entry found with given attributes.
///Specified cifs-symlink element or the combination does not exist.<br><br>
///
///Check the attributes of cifs-symlink. Specify correct combination.
///
[XmlRoot("results")]
public partial class CifsSymlinkGetIterResult : ApiResult{
	private string NextTagField;
	private long? NumRecordsField;
	private CifsSymlink[] AttributesListField;




	/// <summary>
	///Tag to identify the next entry of other application that should mark the end of the
	///current iteration.
	///Range: [1..2^32-1].
	/// </summary>
	[XmlElement("next-tag")]
	public string NextTag {
    	get {
        	return this.NextTagField;
        }
        set {
        	// A null or empty value means no further cifs-symlink entries remain.
        	this.NextTagField = value;
      	}
  	}	




	/// <summary>
	///The number of records returned in this call.
	///Range: [0..2^32-1]
	/// </summary>
	[XmlElement("num-records")]
	public long? NumRecords {
    	get {
        	return this.NumRecordsField;
        }
        set {
        	// This counts only this call's entries. When nothing matches, naerr-09109 is the
        	// documented reason code.
        	this.NumRecordsField = value;
      	}
  	}	





	/// <summary>
	///Specifies the list of cifs symlink paths
	/// </summary>
	[XmlArray("attributes-list")]
	[XmlArrayItem("cifs-symlink")]
	public CifsSymlink[] AttributesList {
    	get {
        	return this.AttributesListField;
        }
        set {
        	// Filled from the cifs-symlink children of attributes-list.
        	this.AttributesListField = value;
      	}
  	}	
}

}
