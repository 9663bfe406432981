namespace GaldaLor.Filer.Cluster.Gpo {
[global::System.Xml.Serialization.XmlRoot("results")]
public partial class GpoRestrictedGroupDefinedInfoGetIterResult : global::GaldaLor.ApiResult {
    private global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Attributes of restricted-groups if the invocation was successful.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlArray("attributes-list")]
    [global::System.Xml.Serialization.XmlArrayItem("gpo-restricted-group-defined-info")]
    public global::GaldaLor.Filer.Cluster.Gpo.GpoRestrictedGroupDefinedInfo[] AttributesList {
        // The serializer leaves this null when the element is absent and makes an empty array when
        // the element is present but has no items. Check for null before reading Length.
        get {
            return AttributesListField;
        }
        set {
            AttributesListField = value;
        }
    }

    /// <summary>
    /// Tag from a previous restricted-group-joint-info-get-iter.            End the sequence by submitting the tag from the last            restricted-group-joint-info-get-iter call.
    ///*Attributes*: optional
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("next-tag")]
    public string NextTag {
        // When this is non-null, pass it back as Tag on the next request to continue the listing.
        get {
            return NextTagField;
        }
        set {
            NextTagField = value;
        }
    }

    /// <summary>
    /// Number of restricted-groups currently applied.
    /// </summary>
    /// <remarks>
    /// Valid in Cluster-Mode
    /// </remarks>
    [global::System.Xml.Serialization.XmlElement("num-records")]
    public long? NumRecords {
        get {
            return NumRecordsField;
        }
        set {
            NumRecordsField = value;
        }
    }
}
}
