namespace GaldaLor.Filer.Vserver.Net
{
  using global::System.Xml.Serialization;

  [XmlRoot("net-ddns-get-iter")]
  public partial class NetDdnsGetIter : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetDdnsGetIterResult>
  {
    private GaldaLor.Filer.Vserver.Net.NetDdnsInfo DesiredAttributesField;
    private long? MaxRecordsField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
    private GaldaLor.Filer.Vserver.Net.NetDdnsInfo QueryField;
    private string TagField;
    /// <summary>
    /// <attribute, desired attributes, 0 - No>
    ///
    /// Attributes returned in the response.
    ///
    /// </summary>
    [XmlElement("desired-attributes")]
    public GaldaLor.Filer.Vserver.Net.NetDdnsInfo DesiredAttributes
    {
      // desired-attributes works as a template of which NetDdnsInfo fields to return, not as a
      // filter. Leaving it null keeps the element out of the request, because XmlSerializer omits
      // null reference members.
      get
      {
        return this.DesiredAttributesField;
      }
      set
      {
        this.DesiredAttributesField = value;
      }

    }

    /// <summary>
    /// <attribute, maximum records, 0 - No>
    ///
    /// Maximum number of records to be returned from
    /// the system. This may have to be set to a small
    /// value, if the underlying structure is
    /// too big to accommodate lwlNumRecs number of
    /// records.
    ///
    /// </summary>
    [XmlElement("max-records")]
    public long? MaxRecords
    {
      get
      {
        return this.MaxRecordsField;
      }
      set
      {
        this.MaxRecordsField = value;
    // Any assignment, even null, also raises MaxRecordsSpecified, following the XmlSerializer
    // Specified naming pattern. Setting the value back to null later does not clear the flag.
    this.MaxRecordsSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, query, 0 - No>
    ///
    /// A query that specifies which records to retrieve the
    /// attributes for. For a query element to match a record,
    /// all of the leaf nodes under the element to be matched
    /// must be present with the same values.
    ///
    /// </summary>
    [XmlElement("query")]
    public GaldaLor.Filer.Vserver.Net.NetDdnsInfo Query
    {
      get
      {
        return this.QueryField;
      }
      // Each extra field set on this NetDdnsInfo adds one more leaf that must match, so the result
      // can only narrow. A null query sends no query element.
      set
      {
        this.QueryField = value;
      }

    }

    /// <summary>
    /// <attribute, tag, 0 - No>
    ///
    /// Tag from a previous call that has more information.
    ///
    /// When the bottom of the list has been reached this element
    /// will not be set.
    ///
    /// </summary>
    [XmlElement("tag")]
    public string Tag
    {
      get
      {
        return this.TagField;
      }
      set
      {
        // Leave null on the first call. After that, pass in the NextTag of the previous result,
        // and stop once that result carries no NextTag.
        this.TagField = value;
      }

    }

  } // NetDdnsGetIter

  [XmlRoot("results")]
  public partial class NetDdnsGetIterResult : GaldaLor.ApiResult
  {
    private GaldaLor.Filer.Vserver.Net.NetDdnsInfo[] AttributesListField;
    private string NextTagField;
    private long? NumRecordsField;
    /// <summary>
    /// <attribute, attributes list, 0 - No>
    ///
    /// The list of DDNS information
    ///
    /// </summary>
    [XmlArrayItem("net-ddns-info")]
    [XmlArray("attributes-list")]
    public GaldaLor.Filer.Vserver.Net.NetDdnsInfo[] AttributesList
    {
      get
      {
        return this.AttributesListField;
      }
      set
      {
        this.AttributesListField = value;
      }

    }

    /// <summary>
    /// <attribute, next tag, 0 - No>
    ///
    /// Tag from a previous call that has more information.
    ///
    /// When the bottom of the list has been reached this element
    /// will not be set.
    ///
    /// </summary>
    [XmlElement("next-tag")]
    public string NextTag
    {
      get
      {
        return this.NextTagField;
      }
      set
      {
        // Copy this value into Tag on the next request to continue from where this page ended.
        this.NextTagField = value;
      }

    }

    /// <summary>
    /// <attribute, num records, 0 - No>
    ///
    /// Number of records returned in this call.
    /// This element is set only if
    /// lwlNumRecs is specified and the
    /// operation succeeds.
    ///
    /// </summary>
    [XmlElement("num-records")]
    public long? NumRecords
    {
      get
      {
        return this.NumRecordsField;
      }
      set
      {
        // This is nullable and may stay null even on success, so count AttributesList rather than
        // trusting it to be present.
        this.NumRecordsField = value;
      }

    }

  } // NetDdnsGetIterResult
}
