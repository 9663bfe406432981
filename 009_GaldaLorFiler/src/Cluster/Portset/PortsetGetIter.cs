using System.Collections.Generic;
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Portset
{
/// <summary>
/// Gets a list of portsets from the system.
/// </summary>
[XmlRoot("portset-get-iter")]
public class PortsetGetIter : NaApi<PortsetGetIterResult> {

/// <summary>
/// The desired attributes to display. If this element is not available the default 
/// behavior is to display all the non-null attributes. For cluster mode, elements can 
/// be displayed only for portset-name which is single valued. </summary>
[XmlElement("desired-attributes")]
public PortsetInfo DesiredAttributes {
    // In cluster mode only portset-name can be requested, so other fields set here have no effect
    // there.
    get {
        return this.DesiredAttributesField;
    }
    set {
        this.DesiredAttributesField = value;
    }
  }
      PortsetInfo DesiredAttributesField;

/// <summary>
/// The maximum number of records to return in this call. </summary>
[XmlElement("max-records")]
public long? MaxRecords {
    // This is a per-call limit only; page through the rest with tag and next-tag.
    get {
        return this.MaxRecordsField;
    }
    set {
        this.MaxRecordsField = value;
        this.MaxRecordsSpecified = true;
    }
  }
      bool MaxRecordsSpecified;
long? MaxRecordsField;

/// <summary>
/// The query is used to display a subset of objects that match certain 
/// patterns. For cluster mode, elements can be displayed only for portset-name </summary>
[XmlElement("query")]
public PortsetInfo Query {
    // In cluster mode the query can match only on portset-name.
    get {
        return this.QueryField;
    }
    set {
        this.QueryField = value;
    }
  }
      PortsetInfo QueryField;

/// <summary>
/// The tag is used to synchronize fetching of records from the 
/// storage systems. Tag should be empty on the first call to "portset-get-iter" and for 
/// subsequent calls should be set to the value returned with next-tag element of the previous call. </summary>
[XmlElement("tag")]
public string Tag {
    // Send an empty tag on the first call and the previous next-tag afterwards. Stop when next-tag
    // comes back empty.
    get {
        return this.TagField;
    }
    set {
        this.TagField = value;
    }
  }
      string TagField;

}

///<summary>
/// Result structure for portset-get-iter API
///</summary>
/// <status>COMMITTED</status>
/// <consumers>server, zapi </consumers>
/// <version>8.2.0</version>
[XmlRoot("results")]
public class PortsetGetIterResult : ApiResult {

/// <summary>
/// List of portset information attributes
/// </summary>
[XmlArray("attributes-list")]
[XmlArrayItem("portset-info")]
public PortsetInfo[] AttributesList {
    get {
        return this.AttributesListField;
    }
    set {
        this.AttributesListField = value;
    }
  }
      PortsetInfo[] AttributesListField;

/// <summary>
/// This tag is used to synchronize the fetching of records from the storage system.
/// When all the records in storage are fetched, the tag becomes empty. Callers                   of this API must continue to invoke this API with the tag field set
/// only if previous call returned non-empty tag. Callers need to interate              with the API until the returned tag is empty.
///      /// </summary>
[XmlElement("next-tag")]
public string NextTag {
    // A non-empty value must be passed back unchanged; an empty one means the listing is complete.
    get {
        return this.NextTagField;
    }
    set {
        this.NextTagField = value;
    }
  }
      string NextTagField;

/// <summary>
/// The number of records returned in this iteration. </summary>
[XmlElement("num-records")]
public long? NumRecords {
    // This counts records in this page. It has no specified flag, so an absent element shows as
    // null.
    get {
        return this.NumRecordsField;
    }
    set {
        this.NumRecordsField = value;
    }
  }
      long? NumRecordsField;

}
}
