using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using System = global::System;
    /// <summary>
    /// Initializes a new instance of SecurityKeyManagerRestoreGetIter
    /// </summary>
    ///
[XmlRoot("security-key-manager-restore-get-iter")]
public class SecurityKeyManagerRestoreGetIter : NaApi<SecurityKeyManagerRestoreGetIterResult>
{
/// <summary>
/// Shares KeyManagerRestoreInfo with Query but is serialized under desired-attributes. The two are
/// independent instances.
/// </summary>
[XmlElement("desired-attributes")]
public KeyManagerRestoreInfo DesiredAttributes
{
get {return this.DesiredAttributesField;}
set { this.DesiredAttributesField = value;}
}
/// <summary>
/// Provides storage for the <see cref="DesiredAttributesField" /> property.
/// </summary>
private KeyManagerRestoreInfo DesiredAttributesField;




[XmlElement("max-records")]
public System.Nullable<long> MaxRecords
{
get {return this.MaxRecordsField;}
// The setter raises the Specified flag even when the value assigned is null.
set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true;}
}
/// <summary>
/// Provides storage for the <see cref="MaxRecordsField" /> property.
/// </summary>
private System.Nullable<long> MaxRecordsField;

/// <summary>
/// Specifies whether the <see cref="MaxRecordsField" property specified.
/// </summary>
[XmlIgnore]
private bool MaxRecordsSpecified;


[XmlElement("query")]
public KeyManagerRestoreInfo Query
{
get {return this.QueryField;}
set { this.QueryField = value;}
}
/// <summary>
/// Provides storage for the <see cref="QueryField" /> property.
/// </summary>
private KeyManagerRestoreInfo QueryField;




[XmlElement("tag")]
public string Tag
{
get {return this.TagField;}
// Null on the first call. Afterwards, copy in the NextTag of the previous
// SecurityKeyManagerRestoreGetIterResult.
set { this.TagField = value;}
}
/// <summary>
/// Provides storage for the <see cref="TagField" /> property.
/// </summary>
private string TagField;

/// <summary>
/// Initializes a new instance of the <see cref="SecurityKeyManagerRestoreGetIter" /> class.
/// </summary>
public SecurityKeyManagerRestoreGetIter()
{
}

}
}
