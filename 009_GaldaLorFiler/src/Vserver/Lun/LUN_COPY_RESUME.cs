namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-copy-resume")]
  public partial class LunCopyResume : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunCopyResumeResult>
  {
    private string JobUuidField;
    private long? LunIndexField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
    /// <summary>
    /// <attribute, job uuid, 0 - Yes>
    ///
    /// Job Identifier for the job to be resumed.
    ///
    /// </summary>
    [XmlElement("job-uuid")]
    public string JobUuid
    {
      get
      {
        return this.JobUuidField;
      }
      set
      {
        // This identifies the paused job to resume. It is required.
        this.JobUuidField = value;
      }

    }

    /// <summary>
    /// <attribute, lun index, 0 - No, default: 0>
    ///
    /// The index of LUN to prepare relative to the destination
    /// LUN. When this parameter is missing or is set to zero,
    /// all LUNs are prepared for single copy-on-write.
    ///
    /// </summary>
    [XmlElement("lun-index")]
    public long? LunIndex
    {
      get
      {
        return this.LunIndexField;
      }
      set
      {
        this.LunIndexField = value;
    // Null or 0 prepares all LUNs, while a positive index picks one. Assigning 0 still raises
    // LunIndexSpecified.
    this.LunIndexSpecified = true;
      }

    }

  } // LunCopyResume

  /// <summary>
  /// This adds no members beyond GaldaLor.ApiResult. It is not partial.
  /// </summary>
  [XmlRoot("results")]
  public class LunCopyResumeResult : GaldaLor.ApiResult
  {
  } // LunCopyResumeResult
}
