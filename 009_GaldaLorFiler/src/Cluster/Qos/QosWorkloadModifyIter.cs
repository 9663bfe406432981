using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.Qos
{
    using System = global::System;
    /// <summary>
    /// Bulk change. Attributes is written to every workload matching Query, and the matching set is
    /// walked in pages using MaxRecords and Tag.
    /// </summary>
    [XmlRoot("qos-workload-modify-iter")]
    public class QosWorkloadModifyIter: NaApi<QosWorkloadModifyIterResult>
{
///<summary>
///
///<para>Updated set of attributes to apply to matching objects. </para>
///
///</summary>
[XmlElement("attributes")]
public QosWorkloadInfo Attributes
{
// Shares QosWorkloadInfo with Query but plays the opposite role. Fields set in Query select
// workloads, and fields set here are written to them.
get { return this.AttributesField;}
set { this.AttributesField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Attributes" /> property.
/// </summary>
private QosWorkloadInfo AttributesField;




///<summary>
///
///<para>Continue on failure. If true, then continue processing the entire list of objects passed as input after a failure. Otherwise, stop and return on
///first failure during command execution. </para>
///
///</summary>
[XmlElement("continue-on-failure")]
public System.Nullable<bool> ContinueOnFailure
{
get { return this.ContinueOnFailureField;}
// Any assignment raises the flag, so setting null still counts as specified.
set { this.ContinueOnFailureField = value; this.ContinueOnFailureSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ContinueOnFailure" /> property.
/// </summary>
private System.Nullable<bool> ContinueOnFailureField;

/// <summary>
/// Specifies whether the <see cref="ContinueOnFailure" property specified.
/// </summary>
[XmlIgnore]
private bool ContinueOnFailureSpecified;


///<summary>
///
///<para>Maximum number of failures after which execution ceases. The default is 0. To indicate an unlimited amount, use all-failures. </para>
///
///</summary>
[XmlElement("max-failure-count")]
public System.Nullable<long> MaxFailureCount
{
// Defaults to 0. For example, 3 stops execution once the third failure occurs.
get { return this.MaxFailureCountField;}
set { this.MaxFailureCountField = value; this.MaxFailureCountSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="MaxFailureCount" /> property.
/// </summary>
private System.Nullable<long> MaxFailureCountField;

/// <summary>
/// Specifies whether the <see cref="MaxFailureCount" property specified.
/// </summary>
[XmlIgnore]
private bool MaxFailureCountSpecified;


///<summary>
///
///<para>The maximum number of objects to read in a single invocation of this API. (default: 20) </para>
///
///</summary>
[XmlElement("max-records")]
public System.Nullable<long> MaxRecords
{
// Defaults to 20. For example, 45 matching workloads take three calls: 20, 20 and 5.
get { return this.MaxRecordsField;}
set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="MaxRecords" /> property.
/// </summary>
private System.Nullable<long> MaxRecordsField;

/// <summary>
/// Specifies whether the <see cref="MaxRecords" property specified.
/// </summary>
[XmlIgnore]
private bool MaxRecordsSpecified;


///<summary>
///
///<para>Restricts the scope of the command to those objects that match all of the field values set in the query. </para>
///
///</summary>
[XmlElement("query")]
public QosWorkloadInfo Query
{
get { return this.QueryField;}
set { this.QueryField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Query" /> property.
/// </summary>
private QosWorkloadInfo QueryField;




///<summary>
///
///<para>Return the list of failed objects in the result. The default is true. </para>
///
///</summary>
[XmlElement("return-failure-list")]
public System.Nullable<bool> ReturnFailureList
{
get { return this.ReturnFailureListField;}
// Defaults to true, so failed objects come back unless this is set to false.
set { this.ReturnFailureListField = value; this.ReturnFailureListSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ReturnFailureList" /> property.
/// </summary>
private System.Nullable<bool> ReturnFailureListField;

/// <summary>
/// Specifies whether the <see cref="ReturnFailureList" property specified.
/// </summary>
[XmlIgnore]
private bool ReturnFailureListSpecified;


///<summary>
///
///<para>Return the list of success objects in the result. The defalut is false. In ZAPIs that update a large number of objects, set this value to false to
///avoid the cost of returning the success list. Often, These APIs still return a failure list for diagnostic purposes. </para>
///
///</summary>
[XmlElement("return-success-list")]
public System.Nullable<bool> ReturnSuccessList
{
get { return this.ReturnSuccessListField;}
// Defaults to false. Leaving it unset keeps replies small when many workloads change.
set { this.ReturnSuccessListField = value; this.ReturnSuccessListSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ReturnSuccessList" /> property.
/// </summary>
private System.Nullable<bool> ReturnSuccessListField;

/// <summary>
/// Specifies whether the <see cref="ReturnSuccessList" property specified.
/// </summary>
[XmlIgnore]
private bool ReturnSuccessListSpecified;


///<summary>
///
///<para>Tag from a previous iteration. Tags are an opaque identifier that records where we are in harvesting data from a table that has more records than can
///be returned in a single list iteration. The index order for data records is implementation dependent, but tag values can be assumed to be valid only
///when used against the same object set with the same parameters. Omit this element on the first iteration. </para>
///
///</summary>
[XmlElement("tag")]
public string Tag
{
// Valid only against the same object set with the same parameters. Changing Query or MaxRecords
// between calls makes an old tag unusable.
get { return this.TagField;}
set { this.TagField = value; }
}
/// <summary>
/// Provides storage for the <see cref="Tag" /> property.
/// </summary>
private string TagField;



/// <summary>
/// Initializes a new instance of the <see cref="QosWorkloadModifyIter" /> class.
/// </summary>
public QosWorkloadModifyIter()
{
}
}
}
