using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.Snapmirror
{
    using System = global::System;
    /// <summary>
    /// Outcome of one relationship in a bulk destroy. SnapmirrorKey identifies the relationship,
    /// and the error fields describe a failure for that entry.
    /// </summary>
    [XmlRoot("snapmirror-destroy-iter-info")]
    public class SnapmirrorDestroyIterInfo: NaSerializable
{
[XmlElement("error-code")]
public System.Nullable<long> ErrorCode
{
get { return this.ErrorCodeField;}
// Any assignment raises the Specified flag, null included.
set { this.ErrorCodeField = value; this.ErrorCodeSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="ErrorCode" /> property.
/// </summary>
private System.Nullable<long> ErrorCodeField;

/// <summary>
/// Specifies whether the <see cref="ErrorCode" property specified.
/// </summary>
[XmlIgnore]
private bool ErrorCodeSpecified;


[XmlElement("error-message")]
public string ErrorMessage
{
get { return this.ErrorMessageField;}
set { this.ErrorMessageField = value; }
}
/// <summary>
/// Provides storage for the <see cref="ErrorMessage" /> property.
/// </summary>
private string ErrorMessageField;




[XmlElement("result-operation-id")]
public string ResultOperationId
{
get { return this.ResultOperationIdField;}
set { this.ResultOperationIdField = value; }
}
/// <summary>
/// Provides storage for the <see cref="ResultOperationId" /> property.
/// </summary>
private string ResultOperationIdField;




/// <summary>
/// Reuses the full SnapmirrorInfo type, so this key deserializes the same children as a status
/// record.
/// </summary>
[XmlElement("snapmirror-key")]
public SnapmirrorInfo SnapmirrorKey
{
get { return this.SnapmirrorKeyField;}
set { this.SnapmirrorKeyField = value; }
}
/// <summary>
/// Provides storage for the <see cref="SnapmirrorKey" /> property.
/// </summary>
private SnapmirrorInfo SnapmirrorKeyField;




///<summary>
/// Initializes a new instance of the <see cref="SnapmirrorDestroyIterInfo" /> class.
///</summary>
public SnapmirrorDestroyIterInfo()
{}        
	}
}
