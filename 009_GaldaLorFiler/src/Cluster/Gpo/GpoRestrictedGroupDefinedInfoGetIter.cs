namespace GaldaLor.Filer.Cluster.Gpo {
/// <summary>
/// Return a list of GPO defined restricted groups info objects.
/// </summary>
[global::System.Xml.Serialization.XmlRoot("gpo-restricted-group-defined-info-get-iter")]
public partial class GpoRestrictedGroupDefinedInfoGetIter : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfoGetIterResult> {
    private global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfo QueryField;
    private string TagField;
    /// <summary>
    /// The output of this API is filtered by the desired attributes
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("desired-attributes")]
    public global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfo DesiredAttributes {
        get {
            return DesiredAttributesField;
        }
        set {
            DesiredAttributesField = value;
        }
    }

    /// <summary>
    /// The maximum number of records to return in this call. Default: 20
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("max-records")]
    public long? MaxRecords {
        get {
            return MaxRecordsField;
        }
        set {
            MaxRecordsField = value;
            // Any assignment, null included, sets MaxRecordsSpecified to true, and nothing in this
            // class sets it back to false. If the caller never assigns a value, the server uses
            // its own default.
            MaxRecordsSpecified = true;
        }
    }

    /// <summary>
    /// A query that specifies which objects to return.
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("query")]
    public global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfo Query {
        // This has the same type as DesiredAttributes but a different role: fields set here select
        // which records come back, while DesiredAttributes selects which fields each record
        // carries.
        get {
            return QueryField;
        }
        set {
            QueryField = value;
        }
    }

    /// <summary>
    /// Tag from a previous restricted-group-joint-info-get-iter.            End the sequence by submitting the tag from the last            restricted-group-joint-info-get-iter call.
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("tag")]
    public string Tag {
        // To fetch the next page, copy NextTag from the previous result into this property and
        // resend the request.
        get {
            return TagField;
        }
        set {
            TagField = value;
        }
    }
}
}
