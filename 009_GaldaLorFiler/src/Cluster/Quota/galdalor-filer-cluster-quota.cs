namespace GaldaLor.Filer.Cluster.Quota {
  using global::System.Xml.Serialization;
  using GaldaLor;

  /// <summary>
  /// API used to return quota entries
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
  /// <br><i>path</i> (optional) - Path of the volume on which the quota entries reside.
  /// Returns all reports for all volumes in the vserver if unset.
  /// <br><i>query</i> (optional) - Restrict the set of objects on which the operation is to be performed to
  /// objects identified by the query. Operations may choose to ignore (silently) fields set on the query
  /// which are not supported by the operation.
  /// <br><i>tag</i> (optional) - Tag returned from the previous query. Input NULL for the first query.
  /// <br><br>
  /// Output Elements:
  /// <br><i>attributes-list</i> (optional) - Ordered collection of quota entries.
  /// The default order is by path and should remain consistent across multiple calls.
  /// <br><i>next-tag</i> (optional) - Tag value for the next invocation
  /// (of the API). Absence of this field means that the API has completed successfully.
  /// Set this tag in the next invocation of this API.
  /// <br><i>num-records</i> - The number of records returned.
  /// </summary>
  [XmlRoot("quota-report-iter")]
  public partial class QuotaReportIter : NaApi<QuotaReportIterResult> {
    private Quota DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private string PathField;
    private Quota QueryField;
    private string TagField;
    /// <summary>
    /// Uses the same Quota type as the returned records. Only its populated fields, plus the key
    /// fields, come back.
    /// </summary>
    [XmlElement("desired-attributes")]
    public Quota DesiredAttributes {
      get { return this.DesiredAttributesField; }
      set { this.DesiredAttributesField = value; }
    }

    /// <summary>
    /// When unset, the server returns 20 records per call. The valid range is 0 to 2147483647.
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords {
      get { return this.MaxRecordsField; }
      set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; }
    }

    /// <summary>
    /// When unset, reports for all volumes in the vserver are returned rather than for one volume.
    /// </summary>
    [XmlElement("path")]
    public string Path {
      get { return this.PathField; }
      set { this.PathField = value; }
    }

    /// <summary>
    /// The server may silently ignore query fields it does not support.
    /// </summary>
    [XmlElement("query")]
    public Quota Query {
      get { return this.QueryField; }
      set { this.QueryField = value; }
    }

    /// <summary>
    /// Null on the first call, then the prior result's NextTag.
    /// </summary>
    [XmlElement("tag")]
    public string Tag {
      get { return this.TagField; }
      set { this.TagField = value; }
    }
  }

  [XmlRoot("results")]
  public partial class QuotaReportIterResult : ApiResult {
    private Quota[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// Ordered by path by default, and that order stays consistent across calls, so pages can be
    /// joined in the order they arrive.
    /// </summary>
    [XmlArrayItem("quota"), XmlArray("attributes-list")]
    public Quota[] AttributesList {
      get { return this.AttributesListField; }
      set { this.AttributesListField = value; }
    }

    /// <summary>
    /// Absent once all quota entries have been returned.
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag {
      get { return this.NextTagField; }
      set { this.NextTagField = value; }
    }

    [XmlElement("num-records")]
    public long? NumRecords {
      get { return this.NumRecordsField; }
      set { this.NumRecordsField = value; }
    }
  }
}
