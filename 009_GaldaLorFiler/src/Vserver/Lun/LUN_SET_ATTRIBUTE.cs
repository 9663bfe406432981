namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-set-attribute")]
  public partial class LunSetAttribute : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunSetAttributeResult>
  {
    private string NameField;
    private string PathField;
    private string ValueField;
    /// <summary>
    /// <attribute, name, 0 - Yes>
    ///
    /// Specifies the name of the LUN attribute that is to be set.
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
        // Name, Path and Value are all required. A null string is left out of the XML, so the
        // request would lack that element.
        this.NameField = value;
      }

    }

    /// <summary>
    /// <attribute, path, 0 - Yes>
    ///
    /// Path of the LUN to be changed.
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
        this.PathField = value;
      }

    }

    /// <summary>
    /// <attribute, value, 0 - Yes>
    ///
    /// Specifies the value of the specified attribute.
    ///
    /// </summary>
    [XmlElement("value")]
    public string Value
    {
      get
      {
        return this.ValueField;
      }
      set
      {
        // The value is always text, whatever the attribute's kind. Convert numbers or booleans to
        // strings before assigning.
        this.ValueField = value;
      }

    }

  } // LunSetAttribute

  /// <summary>
  /// This adds no members beyond GaldaLor.ApiResult. It is not partial.
  /// </summary>
  [XmlRoot("results")]
  public class LunSetAttributeResult : GaldaLor.ApiResult
  {
  } // LunSetAttributeResult
}
