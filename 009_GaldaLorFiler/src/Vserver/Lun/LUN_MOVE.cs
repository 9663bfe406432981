namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-move")]
  public partial class LunMove : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunMoveResult>
  {
    private string NewPathField;
    private string PathField;
    /// <summary>
    /// <attribute, new path, 0 - Yes>
    ///
    /// The new destination of the moved LUN relative to the
    /// target's vserver root.
    ///
    /// </summary>
    [XmlElement("new-path")]
    public string NewPath
    {
      get
      {
        return this.NewPathField;
      }
      set
      {
        // This is relative to the SVM root, while Path holds the current location. Both are
        // required.
        this.NewPathField = value;
      }

    }

    /// <summary>
    /// <attribute, path, 0 - Yes>
    ///
    /// The path of the LUN where it currently exists.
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

  } // LunMove

  /// <summary>
  /// This adds no members beyond GaldaLor.ApiResult. It is not partial.
  /// </summary>
  [XmlRoot("results")]
  public class LunMoveResult : GaldaLor.ApiResult
  {
  } // LunMoveResult
}
