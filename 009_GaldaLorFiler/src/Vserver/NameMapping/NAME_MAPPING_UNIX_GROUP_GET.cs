namespace GaldaLor.Filer.Vserver.NameMapping
{
  using global::System.Xml.Serialization;

  [XmlRoot("name-mapping-unix-group-get")]
  public partial class NameMappingUnixGroupGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.NameMapping.NameMappingUnixGroupGetResult>
  {
    private GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo DesiredAttributesField;
    private string GroupNameField;
    /// <summary>
    /// <attribute, desired attributes, 0 - No>
    ///
    /// Attributes that are returned
    ///
    /// </summary>
    [XmlElement("desired-attributes")]
    public GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo DesiredAttributes
    {
      get
      {
        return this.DesiredAttributesField;
      }
      set
      {
        // This UnixGroupInfo serves as a template of the fields wanted back. Null leaves
        // desired-attributes out of the request.
        this.DesiredAttributesField = value;
      }

    }

    /// <summary>
    /// <attribute, group name, 0 - No>
    ///
    /// Unix group name to use as a key to retrieve the
    /// information about the Unix group.
    ///
    /// </summary>
    [XmlElement("group-name")]
    public string GroupName
    {
      get
      {
        return this.GroupNameField;
      }
      set
      {
        // GroupName is the lookup key. A null string is omitted from the XML rather than sent
        // empty.
        this.GroupNameField = value;
      }

    }

  } // NameMappingUnixGroupGet

  [XmlRoot("results")]
  public partial class NameMappingUnixGroupGetResult : GaldaLor.ApiResult
  {
    private GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo AttributesField;
    /// <summary>
    /// <attribute, attributes, 0 - Yes>
    ///
    /// Name mapping information for the specified
    /// unix group.
    ///
    /// </summary>
    [XmlElement("attributes")]
    public GaldaLor.Filer.Vserver.NameMapping.UnixGroupInfo Attributes
    {
      get
      {
        return this.AttributesField;
      }
      set
      {
        // Although marked required in the reply, a missing attributes element still deserializes
        // without error and leaves this null, so check it before use.
        this.AttributesField = value;
      }

    }

  } // NameMappingUnixGroupGetResult
}
