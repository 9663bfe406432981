namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-get-attributes")]
  public partial class LunGetAttributes : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunGetAttributesResult>
  {
    private string NameField;
    private string PathField;
    /// <summary>
    /// <attribute, name, 0 - Yes, default: all>
    ///
    /// Name of a particular LUN attribute.
    /// Specifying either "all" returns all attributes.
    ///
    /// </summary>
    [XmlElement("name")]
    public string Name
    {
      get
      {
        return this.NameField;
      }
      set
      {
        // "all" returns every attribute. Any other name narrows the reply to that single
        // attribute.
        this.NameField = value;
      }

    }

    /// <summary>
    /// <attribute, path, 0 - Yes>
    ///
    /// Path to the LUN, which also references the LUN.
    ///
    /// </summary>
    [XmlElement("path")]
    public string Path
    {
      get
      {
        return this.PathField;
      }
      set
      {
        // This is the LUN path, which also serves as its identifier.
        this.PathField = value;
      }

    }

  } // LunGetAttributes

  [XmlRoot("results")]
  public partial class LunGetAttributesResult : GaldaLor.ApiResult
  {
    private GaldaLor.Filer.Vserver.Lun.LunAttributeInfo[] AttributesField;
    /// <summary>
    /// <attribute, attributes, 0 - No>
    ///
    /// LUN attribute and its value.
    ///
    /// </summary>
    [XmlArrayItem("lun-attribute-info")]
    [XmlArray("attributes")]
    public GaldaLor.Filer.Vserver.Lun.LunAttributeInfo[] Attributes
    {
      get
      {
        return this.AttributesField;
      }
      set
      {
        // Each entry maps to a lun-attribute-info element. The array may be null, so check it
        // before iterating.
        this.AttributesField = value;
      }

    }

  } // LunGetAttributesResult
}
