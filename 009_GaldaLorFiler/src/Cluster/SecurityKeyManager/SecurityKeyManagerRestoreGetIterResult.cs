using System;
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;


namespace GaldaLor.Filer.Cluster.SecurityKeyManager
{
    using System = global::System;
    /// <summary>
    /// Initializes a new instance of SecurityKeyManagerRestoreGetIterResult
    /// </summary>
    [XmlRoot("results")]
public class SecurityKeyManagerRestoreGetIterResult : ApiResult
{
/// <summary>
/// Each record comes from a key-manager-restore-info element. Expect null when attributes-list is
/// absent.
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("key-manager-restore-info")]
public KeyManagerRestoreInfo[] AttributesList
{
get {return this.AttributesListField;}
set { this.AttributesListField = value;}
}
/// <summary>
/// Provides storage for the <see cref="AttributesListField" /> property.
/// </summary>
private KeyManagerRestoreInfo[] AttributesListField;




/// <summary>
/// Copy this into the next request's Tag to read the following page.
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
// This setter has no Specified flag. Null means not reported, which is distinct from zero records.
set { this.NumRecordsField = value;}
}
/// <summary>
/// Provides storage for the <see cref="NumRecordsField" /> property.
/// </summary>
private System.Nullable<long> NumRecordsField;

/// <summary>
/// Initializes a new instance of the <see cref="SecurityKeyManagerRestoreGetIterResult" /> class.
/// </summary>
public SecurityKeyManagerRestoreGetIterResult()
{
}

}
}
