using System;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Vserver.Snapmirror {

///<summary>
///Returns a list of information about destination SnapMirror services.
///</summary>
[XmlRoot("snapmirror-get-destination-iter")]
public partial class SnapmirrorGetDestinationIter : NaApi<SnapmirrorGetDestinationIterResult>  {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        /// <summary>
    /// The fields to return.
    /// </summary>

    [XmlElement("desired-attributes")]
    public SnapmirrorDestinationInfo DesiredAttributes {
        // DesiredAttributes narrows which fields come back, and Query narrows which destinations
        // match. Both use SnapmirrorDestinationInfo, and a null one is omitted from the request.
        get {
            return this.DesiredAttributesField;
        }
        set {
            this.DesiredAttributesField = value;
        }
    }

    private SnapmirrorDestinationInfo DesiredAttributesField;

    /// <summary>
    /// Maximum number of SnapMirror destinations to return for each list. The actual
    /// number returned cannot exceed the maximum defined by this API. The default is
    /// <100>.
    /// </summary>

    [XmlElement("max-records")]
    public Nullable<long> MaxRecords {
        // Unset means 100. The API's own maximum still caps the count, so asking for more than
        // that returns no more than the cap.
        get {
            return this.MaxRecordsField;
        }
        set {
            this.MaxRecordsField = value;
            // Assigning the property, even null, sets MaxRecordsSpecified so XmlSerializer writes
            // the element.
            MaxRecordsSpecified = true;
        }
    }

    private Nullable<long> MaxRecordsField;

    /// <summary>
    /// The SnapMirror destination that is queried. The output will contain all
    /// requested information for the destination, if it exists, and an empty list
    /// otherwise.
    /// </summary>

    [XmlElement("query")]
    public SnapmirrorDestinationInfo Query {
        get {
            return this.QueryField;
        }
        set {
            this.QueryField = value;
        }
    }

    private SnapmirrorDestinationInfo QueryField;

    /// <summary>
    /// Tag from a previous call.
    /// </summary>

    [XmlElement("tag")]
    public string Tag {
        // Leave Tag null for the first call. On later calls, pass the NextTag from the previous
        // result.
        get {
            return this.TagField;
        }
        set {
            this.TagField = value;
        }
    }

    private string TagField;
}

///<summary>
///Result of API call.
///</summary>
[XmlRoot("results")]
public class SnapmirrorGetDestinationIterResult : ApiResult {
        /// <summary>
    /// Attributes of SnapMirror destinations that matched the query.
    /// </summary>

    [XmlArray("attributes-list")]

    [XmlArrayItem("snapmirror-destination-info")]
    public SnapmirrorDestinationInfo[] AttributesList {
        get {
            // AttributesList stays null when the response has no attributes-list element, so check
            // for null before iterating.
            return this.AttributesListField;
        }
        set {
            this.AttributesListField = value;
        }
    }

    private SnapmirrorDestinationInfo[] AttributesListField;

    /// <summary>
    /// Tag for a subsequenct continuation call, if the maximum record count was
    /// reached.
    /// </summary>

    [XmlElement("next-tag")]
    public string NextTag {
        // NextTag is present only when the record limit was reached. A null NextTag therefore
        // marks the last page.
        get {
            return this.NextTagField;
        }
        set {
            this.NextTagField = value;
        }
    }

    private string NextTagField;

    /// <summary>
    /// Number of records found.
    /// </summary>

    [XmlElement("num-records")]
    public Nullable<long> NumRecords {
        get {
            return this.NumRecordsField;
        }
        set {
            this.NumRecordsField = value;
        }
    }

    private Nullable<long> NumRecordsField;
}
}
