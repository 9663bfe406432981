namespace GaldaLor.Filer.Vserver.Portset {
using global::System.Xml.Serialization;

/// <summary>
/// Returns information about a set of portsets.
/// </summary>
[XmlRootAttribute("portset-get-iter")]
public partial class PortsetGetIter : NaApi<PortsetGetIterResult> {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;

    /// <summary>
    /// If specified, the underlying API will attempt to fill the information specified by this structure. Please note that this request will still succeed if it fails to retrieve information specified.
    /// </summary>
    [XmlElement("desired-attributes")]
    public PortsetInfo DesiredAttributes {
        get { return this.DesiredAttributesField; }
        set { this.DesiredAttributesField = value; }
    }
    private PortsetInfo DesiredAttributesField;

    /// <summary>
    /// Specifies the maximum number of results that may be returned by a single round trip of this iterator API. The allowed range is 0-2^31, inclusive.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
        // Page size for each round trip, from 0 to 2^31 inclusive. The top value, 2147483648, is
        // one above int.MaxValue, so the field needs a long rather than an int.
        get { return this.MaxRecordsField; }
        set {
            this.MaxRecordsField = value;
            this.MaxRecordsSpecified = true;
        }
    }
    private long? MaxRecordsField;

    /// <summary>
    /// Specifies the criteria by which information for a subset of the existing portsets will be returned.
    /// </summary>
    [XmlElement("query")]
    public PortsetInfo Query {
        // Fields set in this template narrow which portsets come back. Desired-attributes instead
        // selects which fields get filled in.
        get { return this.QueryField; }
        set { this.QueryField = value; }
    }
    private PortsetInfo QueryField;

    /// <summary>
    /// Specifies the tag from a previously-issued none completed query.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
        // Copy next-tag from the previous result here to continue the same query.
        get { return this.TagField; }
        set { this.TagField = value; }
    }
    private string TagField;

}
}
