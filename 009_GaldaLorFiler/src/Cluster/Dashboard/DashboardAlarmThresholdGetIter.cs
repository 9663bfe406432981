namespace GaldaLor.Filer.Cluster.Dashboard {
using System;
using global::System.Xml;
using global::System.Xml.Serialization;


/// <summary>
///    Retrieves the dashboard thresholds of a cluster.
/// <p>
///Build Version: ontap-Multi/9.0.0.0
/// </summary>

[XmlRoot("dashboard-alarm-threshold-get-iter") ]
///ONTAPI version 1.0
public partial class DashboardAlarmThresholdGetIter : NaApi<DashboardAlarmThresholdGetIterResult>  {
	private long? MaxRecordsField;
	[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
	private DashboardAlarmThresholdInfo QueryField;
	private string TagField;
	private DashboardAlarmThresholdInfo DesiredAttributesField;





	///    The maximum number of dashboard threshold records, asking for a total out of
	///    which API spends at most 20 seconds gathering information.
	///    This approach will return partial results if the time limit is exceeded
	///    for efficiency sake.
	///    If unspecified, it will default to a value of 20.
	///    Default:
	///    Range: [0..2^32-1].
	[XmlElement("max-records")]
	public long? MaxRecords {
    	get {
        	return this.MaxRecordsField;
        }
        set {
        	this.MaxRecordsField = value;
        	// Only an assigned value is sent; if the property is untouched, max-records is omitted
        	// and the server default of 20 applies. long holds the documented upper bound
        	// 4294967295, which is above int.MaxValue of 2147483647.
        	this.MaxRecordsSpecified = true;
      	}
  	}	



	///    This is a query that specifies which dashboard thresholds to be
	///    returned.
	///    If this is not specified, all the dashboard thresholds are assumed
	///    for query purposes.
	///    Default:
	[XmlElement("query")]
	public DashboardAlarmThresholdInfo Query {
    	get {
        	return this.QueryField;
        }
        set {
        	this.QueryField = value;
      	}
  	}	



	///    Tag to identify the record that should mark the end of the
	///    current batch. First-time API callers should not set this value.
	///    This value should be the same as the one returned in "next-tag" of
	///    the API results.
	///    Range: [1..2^32-1].
	[XmlElement("tag")]
	public string Tag {
    	get {
        	return this.TagField;
        }
        set {
        	// Leave this null on the first call, which omits the element. On later calls copy
        	// NextTag from the previous result.
        	this.TagField = value;
      	}
  	}	



	///    This is the desired attributes of the dashboard thresholds to be returned.
	///    If it's empty or not specified or the API is executed with a
	///    privilege "diagnostics", all the possible attributes
	///    will be returned. Please refer to the output section for
	///    all the attributes that will be returned.
	///    Default:
	[XmlElement("desired-attributes")]
	public DashboardAlarmThresholdInfo DesiredAttributes {
    	get {
        	return this.DesiredAttributesField;
        }
        set {
        	// This has the same type as Query, but here it works as a template of the fields to
        	// return, not as a filter.
        	this.DesiredAttributesField = value;
      	}
  	}	


}

///Possible reason codes:
///naerr-11921-dashboard-get-failed
///   Failed to get dashboard thresholds for the cluster.
///   Failed to get dashboard thresholds for the cluster.
///   Please check and correct the query given in the command, alternatively retry the command after sometime. If the problem persists contact customer support for further assistance.
[XmlRoot("results")]
public partial class DashboardAlarmThresholdGetIterResult : ApiResult{
	private string NextTagField;
	private long? NumRecordsField;
	private DashboardAlarmThresholdInfo[] AttributesListField;




	/// <summary>
	///     The next-generated tag can be used in the next API call to continue
	///     on where the current API call left off. This value will be empty
	///     (not returned) when the end of the dashboard thresholds table has been
	///     reached.
	///     Range: [1..2^32-1].
	/// </summary>
	[XmlElement("next-tag")]
	public string NextTag {
    	get {
        	return this.NextTagField;
        }
        set {
        	// A null or empty value marks the last batch. Otherwise pass it back as Tag to fetch
        	// the next one.
        	this.NextTagField = value;
      	}
  	}	




	/// <summary>
	///     Number of dashboard thresholds present in this iteration.
	/// </summary>
	[XmlElement("num-records")]
	public long? NumRecords {
    	get {
        	return this.NumRecordsField;
        }
        set {
        	// Unlike the request side, this response value carries no Specified flag. It counts
        	// only the records in this batch, not the whole table.
        	this.NumRecordsField = value;
      	}
  	}	





	/// <summary>
	///    Attributes of the returned dashboard thresholds.
	/// </summary>
	[XmlArray("attributes-list")]
	[XmlArrayItem("dashboard-alarm-threshold-info")]
	public DashboardAlarmThresholdInfo[] AttributesList {
    	get {
        	return this.AttributesListField;
        }
        set {
        	this.AttributesListField = value;
      	}
  	}	
}

}
