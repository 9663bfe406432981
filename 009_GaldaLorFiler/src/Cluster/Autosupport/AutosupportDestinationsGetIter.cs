namespace GaldaLor.Filer.Cluster.Autosupport {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///Retrieves the details of the destinations for the AutoSupport message
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("autosupport-destinations-get-iter") ]
///ONTAPI version 1.0
public partial class AutosupportDestinationsGetIter : NaApi<AutosupportDestinationsGetIterResult>  {
	private long? MaxRecordsField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	private AutosupportDestinationsInfo QueryField;
	private string TagField;
	private AutosupportDestinationsInfo DesiredAttributesField;





	///The maximum number of records to return in this call.
	///Default: 20
	///Range: [0..2^32-1]
	[XmlElement("max-records")]
	public long? MaxRecords {
    	get {
        	return this.MaxRecordsField;
        }
        set {
        	this.MaxRecordsField = value;
        	// Each assignment marks max-records for output. Leaving it alone lets the server apply
        	// its default of 20.
        	this.MaxRecordsSpecified = true;
      	}
  	}	




	/// <summary>
	///Specify the data for which the name of the destinations are required
	/// </summary>
	[XmlElement("query")]
	public AutosupportDestinationsInfo Query {
    	get {
        	return this.QueryField;
        }
        set {
        	// Fields set on this object select which destinations are returned. A null value omits
        	// the query element.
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
        	// Send an empty or null tag on the first call; afterwards use the NextTag from the
        	// prior result.
        	this.TagField = value;
      	}
  	}	



	/// <summary>
	///Specify the output data fields.
	///If not, all the data fields are returned in the output
	/// </summary>
	[XmlElement("desired-attributes")]
	public AutosupportDestinationsInfo DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	// This has the same type as Query, but here it is read as the list of fields to return
        	// rather than as a filter.
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///ONTAP API AutosupportDestinationsGetIter supports response type as one of the following
///
///
///
///naerr-13024-query-error
///
///
///
///fault at program autosupportcmd procedure autosupport_destinations_get_iter:
/// <p>
///    failed to select records
///
///Query to retrieve one or more autosupport destinations failed
/// <p>
///and returned the above error.
///sqlerr-other
///Error code: 0x0-0x0: query error
///
///Check if the query hung up due to unavailability of a EMCC
///
///processor
///
///Retry the command when the EMCC processor is available
///
[XmlRoot("results")]
public partial class AutosupportDestinationsGetIterResult : ApiResult{
	private string NextTagField;
	private long? NumRecordsField;
	private AutosupportDestinationsInfo[] AttributesListField;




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
        	// A null or empty value ends the iteration.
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
        	// This is the count for this call only, within 0..4294967295.
        	this.NumRecordsField = value;
      	}
  	}	





	/// <summary>
	///Names of all the destinations
	/// </summary>
	[XmlArray("attributes-list")]
	[XmlArrayItem("autosupport-destinations-info")]
	public AutosupportDestinationsInfo[] AttributesList {
    	get {
        	return this.AttributesListField;
        }
        set {
        	// Filled from the autosupport-destinations-info children of attributes-list.
        	this.AttributesListField = value;
      	}
  	}	
}

}
