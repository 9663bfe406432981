using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using System = global::System;
    /// <summary>
    /// Initializes a new instance of SecurityKeyManagerQueryGetIter
    /// </summary>
    ///
[XmlRoot("security-key-manager-query-get-iter")]
public class SecurityKeyManagerQueryGetIter : NaApi<SecurityKeyManagerQueryGetIterResult>
{
/// <summary>
/// Same type as Query but written under a different element. Setting one leaves the other
/// untouched.
/// </summary>
[XmlElement("desired-attributes")]
public KeyManagerQueryInfo DesiredAttributes
{
get {return this.DesiredAttributesField;}
set { this.DesiredAttributesField = value;}
}
/// <summary>
/// Provides storage for the <see cref="DesiredAttributesField" /> property.
/// </summary>
private KeyManagerQueryInfo DesiredAttributesField;




[XmlElement("max-records")]
public System.Nullable<long> MaxRecords
{
get {return this.MaxRecordsField;}
// Any assignment raises the Specified flag, null included.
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
public KeyManagerQueryInfo Query
{
get {return this.QueryField;}
set { this.QueryField = value;}
}
/// <summary>
/// Provides storage for the <see cref="QueryField" /> property.
/// </summary>
private KeyManagerQueryInfo QueryField;




[XmlElement("tag")]
public string Tag
{
get {return this.TagField;}
// Leave null on the first call. On later calls, pass the NextTag from the previous
// SecurityKeyManagerQueryGetIterResult to continue from where it stopped.
set { this.TagField = value;}
}
/// <summary>
/// Provides storage for the <see cref="TagField" /> property.
/// </summary>
private string TagField;

/// <summary>
/// Initializes a new instance of the <see cref="SecurityKeyManagerQueryGetIter" /> class.
/// </summary>
public SecurityKeyManagerQueryGetIter()
{
}

}
}
