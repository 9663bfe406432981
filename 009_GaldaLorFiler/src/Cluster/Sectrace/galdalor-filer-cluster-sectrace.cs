namespace GaldaLor.Filer.Cluster.Sectrace {
  using global::System.Xml.Serialization;
  using GaldaLor;

  /// <summary>
  /// Retrieves trace filter information.
  /// Iterates over the complete list of objects in the system fetching the requested
  /// attribute.
  /// <br><br>
  /// Input Parameters:
  /// <br><i>desired-attributes</i> (optional) - Input desired-attributes as an XML structure
  /// containing the fields that have to be returned. When this API is invoked with a desired
  /// attribute structure, only the fields in this structure will be returned in every instance
  /// in the output. Note, the key attributes will always be returned for every instance in the
  /// output. Specifying a field that is not supported will be silently ignored and will not show
  /// up in the output in any instance.
  /// <br><i>max-records</i> (optional) - The maximum number of records to return in this call. Default: 20. Range:
  /// 0 to 2147483647.
  /// <br><i>query</i> (optional) - Restrict the set of objects on which the operation is to be performed to
  /// objects identified by the query. Operations may choose to ignore (silently) fields set on the query
  /// which are not supported by the operation.
  /// <br><i>tag</i> (optional) - Tag returned from the previous query. Input NULL for the first query.
  /// <br><br>
  /// Output Elements:
  /// <br><i>attributes-list</i> (optional) - List of security-trace-filter-attributes
  /// elements.
  /// <br><i>next-tag</i> (optional) - Tag value for the next invocation
  /// (of the API). Absence of this field means that the API has completed successfully.
  /// Set this tag in the next invocation of this API.
  /// <br><i>num-records</i> - The number of records returned.
  /// </summary>
  [XmlRoot("security-trace-filter-get-iter")]
  public partial class SecurityTraceFilterGetIter : NaApi<SecurityTraceFilterGetIterResult> {
    private SecurityTraceFilterAttributes DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private SecurityTraceFilterAttributes QueryField;
    private string TagField;
    /// <summary>
    /// Only these fields, plus the key fields, come back in each record. Unsupported fields are
    /// dropped without an error.
    /// </summary>
    [XmlElement("desired-attributes")]
    public SecurityTraceFilterAttributes DesiredAttributes {
      get { return this.DesiredAttributesField; }
      set { this.DesiredAttributesField = value; }
    }

    /// <summary>
    /// The page size. When unset, the server returns 20, and the valid range is 0 to 2147483647.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      get { return this.MaxRecordsField; }
      set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }

    /// <summary>
    /// The server may silently ignore query fields it does not support.
    /// </summary>
    [XmlElement("query")]
    public SecurityTraceFilterAttributes Query {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }

    /// <summary>
    /// Null for the first page, then each result's NextTag until NextTag comes back absent.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get { return this.TagField; }
      set { this.TagField = value; }
    }
  }

  [XmlRoot("results")]
  public partial class SecurityTraceFilterGetIterResult : ApiResult {
    private SecurityTraceFilterAttributes[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Null rather than an empty array when the response has no attributes-list element.
    /// </summary>
    [XmlArrayItem("security-trace-filter-attributes"), XmlArray("attributes-list")]
    public SecurityTraceFilterAttributes[] AttributesList {
      get { return this.AttributesListField; }
      set { this.AttributesListField = value; }
    }

    [XmlElement("next-tag")]
    public string NextTag {
      get { return this.NextTagField; }
      set { this.NextTagField = value; }
    }

    /// <summary>
    /// Counts the records in this page only.
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }
  }
}
