namespace GaldaLor.Filer.Vserver.Portset {
using global::System.Xml.Serialization;

/// <summary>
/// Returns information about a set of portsets.
/// </summary>
[XmlRootAttribute("results")]
public class PortsetGetIterResult : GaldaLor.ApiResult {

    /// <summary>
    /// Attributes for each portset instance present in the iteration subset.
    /// </summary>
    [XmlArray("attributes-list")]
    [XmlArrayItem("portset-info")]
    public PortsetInfo[] AttributesList {
        // Null rather than empty when the response has no attributes-list element.
        get { return this.AttributesListField; }
        set { this.AttributesListField = value; }
    }
    private PortsetInfo[] AttributesListField;

    /// <summary>
    /// This element indicates the tag to be supplied for the next iteration.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
        // Pass this back as the tag of the next request to fetch the following page.
        get { return this.NextTagField; }
        set { this.NextTagField = value; }
    }
    private string NextTagField;

    /// <summary>
    /// The number of portsets returned after applying the specified query to the full set.
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords {
        // Counts the portsets that matched the query, not the full set.
        get { return this.NumRecordsField; }
        set { this.NumRecordsField = value; }
    }
    private long? NumRecordsField;

}
}
