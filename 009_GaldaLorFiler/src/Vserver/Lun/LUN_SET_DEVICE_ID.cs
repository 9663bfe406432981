namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-set-device-id")]
  public partial class LunSetDeviceId : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunSetDeviceIdResult>
  {
    private string DeviceIdField;
    private string DeviceIdTypeField;
    private string PathField;
    /// <summary>
    /// <attribute, device id, 0 - Yes>
    ///
    /// The device id of the LUN.
    ///
    /// </summary>
    [XmlElement("device-id")]
    public string DeviceId
    {
      get
      {
        return this.DeviceIdField;
      }
      set
      {
        // device-id is required. A null string drops the element instead of sending it empty.
        this.DeviceIdField = value;
      }

    }

    /// <summary>
    /// <attribute, device id type, 0 - No>
    ///
    /// The device id type. The default, "controller", says
    /// that the LUN is on the target controller, and it is
    /// unique across the cluster, the controller, and its
    /// high availability partner.
    ///
    /// The "dual", type is deprecated
    /// and no new LUNs can be set to be unique across the
    /// controller and its high availability partner. Legacy
    /// Dual LUNs will continue to be displayed in the
    /// command line, but they can not be modified.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "controller" - The target controller and its high availability partner. </li>
    /// <li> "dual" - Default. Target controller and its high availability partner (deprecated). </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("device-id-type")]
    public string DeviceIdType
    {
      get
      {
        return this.DeviceIdTypeField;
      }
      set
      {
        // Left null, device-id-type is omitted and the server applies its own default. Per the
        // text above, "dual" cannot be set on new LUNs and legacy dual LUNs cannot be modified.
        this.DeviceIdTypeField = value;
      }

    }

    /// <summary>
    /// <attribute, path, 0 - No>
    ///
    /// The LUN path.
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
        // This is the LUN whose device id is set. The path is optional in the schema.
        this.PathField = value;
      }

    }

  } // LunSetDeviceId

  /// <summary>
  /// This adds no members beyond GaldaLor.ApiResult. It is not partial.
  /// </summary>
  [XmlRoot("results")]
  public class LunSetDeviceIdResult : GaldaLor.ApiResult
  {
  } // LunSetDeviceIdResult
}
