using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using System = global::System;
    /// <summary>
    /// Initializes a new instance of SecurityKeyManagerQueryGetIterResult
    /// </summary>
    [XmlRoot("results")]
public class SecurityKeyManagerQueryGetIterResult : ApiResult
{
/// <summary>
/// One KeyManagerQueryInfo per key-manager-query-info element. Check for null before iterating.
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("key-manager-query-info")]
public KeyManagerQueryInfo[] AttributesList
{
get {return this.AttributesListField;}
set { this.AttributesListField = value;}
}
/// <summary>
/// Provides storage for the <see cref="AttributesListField" /> property.
/// </summary>
private KeyManagerQueryInfo[] AttributesListField;




/// <summary>
/// Feed this back as the Tag of the next SecurityKeyManagerQueryGetIter.
/// </summary>
[XmlElement("next-tag")]
public string NextTag
{
get {return this.NextTagField;}
set { this.NextTagField = value;}
}
/// <summary>
/// Provides storage for the <see cref="NextTagField" /> property.
/// </summary>
private string NextTagField;




[XmlElement("num-records")]
public System.Nullable<long> NumRecords
{
get {return this.NumRecordsField;}
// Carries no Specified flag. A null count is not the same as a reported zero.
set { this.NumRecordsField = value;}
}
/// <summary>
/// Provides storage for the <see cref="NumRecordsField" /> property.
/// </summary>
private System.Nullable<long> NumRecordsField;

/// <summary>
/// Initializes a new instance of the <see cref="SecurityKeyManagerQueryGetIterResult" /> class.
/// </summary>
public SecurityKeyManagerQueryGetIterResult()
{
}

}
}
