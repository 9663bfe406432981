namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-get-space-reservation-info")]
  public partial class LunGetSpaceReservationInfo : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunGetSpaceReservationInfoResult>
  {
    private string PathField;
    /// <summary>
    /// <attribute, path, 0 - Yes>
    ///
    /// Path of the LUN to get space reservation information from.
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
        // This is the only input and is required.
        this.PathField = value;
      }

    }

  } // LunGetSpaceReservationInfo

  [XmlRoot("results")]
  public partial class LunGetSpaceReservationInfoResult : GaldaLor.ApiResult
  {
    private bool? IsEnabledField;
    /// <summary>
    /// <attribute, is enabled, 0 - No>
    ///
    /// Value will be true only if space reservations are enabled
    ///
    /// </summary>
    [XmlElement("is-enabled")]
    public bool? IsEnabled
    {
      get
      {
        return this.IsEnabledField;
      }
      set
      {
        // The value has three states. Null means is-enabled was absent, so treat it as unknown
        // rather than as disabled.
        this.IsEnabledField = value;
      }

    }

  } // LunGetSpaceReservationInfoResult
}
