namespace GaldaLor.Filer.Vserver.Lun
{
  using System;
  using global::System.Xml.Serialization;

  [XmlRoot("lun-copy-info")]
  public partial class LunCopyInfo : GaldaLor.NaSerializable
  {
    private long CutoverTimeField;
    private string DestinationPathField;
    private string DestinationVserverField;
    private long ElapsedTimeField;
    private bool? IsDestinationReadyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDestinationReadySpecified;
    private bool? IsPromotedEarlyField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPromotedEarlySpecified;
    private bool? IsSnapshotFencedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSnapshotFencedSpecified;
    private string JobStatusField;
    private string JobUuidField;
    private string LastFailureReasonField;
    private long? LunIndexField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
    private decimal MaxThroughputField;
    private int? ProgressPercentField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ProgressPercentSpecified;
    private decimal ScannerProgressField;
    private decimal ScannerTotalField;
    private string SourcePathField;
    private string SourceSnapshotInstanceUuidField;
    private string SourceVserverField;
    /// <summary>
    /// <attribute, cutover time, 0 - Yes>
    ///
    /// Estimated cutover time in milliseconds. This value is valid when
    /// job-status is lun_copy_initialized, lun_copy_destination_ready, or
    /// lun_copy_inprogress.
    ///
    /// </summary>
    [XmlElement("cutover-time")]
    public long CutoverTime
    {
      get
      {
        return this.CutoverTimeField;
      }
      set
      {
        // The value is in milliseconds, for example 90000 is 90 seconds. As a non-nullable long it
        // cannot signal absence, so trust it only in the job-status values named above.
        this.CutoverTimeField = value;
      }

    }

    /// <summary>
    /// <attribute, destination path, 0 - Yes>
    ///
    /// Destination LUN path relative to the associated vserver.
    ///
    /// </summary>
    [XmlElement("destination-path")]
    public string DestinationPath
    {
      get
      {
        return this.DestinationPathField;
      }
      set
      {
        // This is relative to DestinationVserver, so pair the two when locating the LUN.
        this.DestinationPathField = value;
      }

    }

    /// <summary>
    /// <attribute, destination vserver, 0 - Yes>
    ///
    /// The unique name of the vserver the destination LUN is a part of.
    ///
    /// </summary>
    [XmlElement("destination-vserver")]
    public string DestinationVserver
    {
      get
      {
        return this.DestinationVserverField;
      }
      set
      {
        this.DestinationVserverField = value;
      }

    }

    /// <summary>
    /// <attribute, elapsed time, 0 - Yes>
    ///
    /// Time in milliseconds since the job was created. This value is valid
    /// when job-status is lun_copy_initialized, lun_copy_destination_ready,
    /// lun_copy_inprogress, lun_copy_failed, lun_copy_completed, and
    /// lun_copy_cancelled.
    ///
    /// </summary>
    [XmlElement("elapsed-time")]
    public long ElapsedTime
    {
      get
      {
        return this.ElapsedTimeField;
      }
      set
      {
        // The value is in milliseconds, for example 3600000 is one hour. It is non-nullable, so a
        // missing element can't be told apart from a real value. Check JobStatus first.
        this.ElapsedTimeField = value;
      }

    }

    /// <summary>
    /// <attribute, is destination ready, 0 - Yes>
    ///
    /// Boolean value indicating whether or not the destination LUN is prepared for copy-on-write.
    ///
    /// </summary>
    [XmlElement("is-destination-ready")]
    public bool? IsDestinationReady
    {
      get
      {
        return this.IsDestinationReadyField;
      }
      set
      {
        this.IsDestinationReadyField = value;
    // Null means the element was absent. Any assignment raises IsDestinationReadySpecified.
    this.IsDestinationReadySpecified = true;
      }

    }

    /// <summary>
    /// <attribute, is promoted early, 0 - Yes>
    ///
    /// A boolean value indicating whether destination LUN was promoted early.
    ///
    /// </summary>
    [XmlElement("is-promoted-early")]
    public bool? IsPromotedEarly
    {
      get
      {
        return this.IsPromotedEarlyField;
      }
      set
      {
        this.IsPromotedEarlyField = value;
    // Null means the element was absent. Any assignment raises IsPromotedEarlySpecified.
    this.IsPromotedEarlySpecified = true;
      }

    }

    /// <summary>
    /// <attribute, is snapshot fenced, 0 - Yes>
    ///
    /// A boolean value indicating whether source LUN has been fenced. Source
    /// snapshot will still be fenced even if lun-copy job is terminated.
    ///
    /// </summary>
    [XmlElement("is-snapshot-fenced")]
    public bool? IsSnapshotFenced
    {
      get
      {
        return this.IsSnapshotFencedField;
      }
      set
      {
        this.IsSnapshotFencedField = value;
    // Fencing outlives the job, so this can be true even after the copy ended.
    this.IsSnapshotFencedSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, job status, 0 - Yes>
    ///
    /// Indicates the state of the copy-job.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "lun_copy_initialized" - Indicates that job has been created and has not started initialization. </li>
    /// <li> "lun_copy_destination_ready" - Indicates that the Destination LUN is prepared for single copy-on-write. </li>
    /// <li> "lun_copy_inprogress" - Indicates that LUN copy-job is copying data in background. </li>
    /// <li> "lun_copy_failed" - Indicates that lun-copy job failed. </li>
    /// <li> "lun_copy_completed" - Indicates that lun-copy job completed successfully. </li>
    /// <li> "lun_copy_terminated" - Indicates that lun-copy job has been terminated. </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("job-status")]
    public string JobStatus
    {
      get
      {
        return this.JobStatusField;
      }
      set
      {
        // This is a plain string. Compare it against the exact values listed, and expect other
        // text to arrive unchanged.
        this.JobStatusField = value;
      }

    }

    /// <summary>
    /// <attribute, job uuid, 0 - Yes>
    ///
    /// The unique job Identifier.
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
        this.JobUuidField = value;
      }

    }

    /// <summary>
    /// <attribute, last failure reason, 0 - Yes>
    ///
    /// This field is valid only if job-status is "lun_copy_failed".
    /// It is NIL otherwise
    ///
    /// </summary>
    [XmlElement("last-failure-reason")]
    public string LastFailureReason
    {
      get
      {
        return this.LastFailureReasonField;
      }
      set
      {
        // This is set only when JobStatus is "lun_copy_failed", so expect null in every other
        // state.
        this.LastFailureReasonField = value;
      }

    }

    /// <summary>
    /// <attribute, lun index, 0 - Yes>
    ///
    /// The index of LUN to prepare relative to the destination LUN.  When this
    /// parameter is missing or is set to zero, all LUNs are prepared for
    /// single copy-on-write.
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
    // 0 or null means all LUNs. Any assignment raises LunIndexSpecified.
    this.LunIndexSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, max throughput, 0 - Yes>
    ///
    /// The maximum bytes per second to copy (or 1 if unlimited).
    ///
    /// </summary>
    [XmlElement("max-throughput")]
    public decimal MaxThroughput
    {
      get
      {
        return this.MaxThroughputField;
      }
      set
      {
        // 1 means unlimited, not one byte per second. For example, 1048576 caps the copy at 1 MiB
        // per second.
        this.MaxThroughputField = value;
      }

    }

    /// <summary>
    /// <attribute, progress percent, 0 - Yes>
    ///
    /// The currently calculated progress percentage.
    ///
    /// Note: The progress percent will stay at 99, if there
    /// are snapshots on the source or destination LUN.
    ///
    /// </summary>
    [XmlElement("progress-percent")]
    public int? ProgressPercent
    {
      get
      {
        return this.ProgressPercentField;
      }
      set
      {
        // This can stop at 99 while snapshots exist. Detect completion through JobStatus
        // "lun_copy_completed" rather than waiting for 100.
        this.ProgressPercentField = value;
    this.ProgressPercentSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, scanner progress, 0 - Yes, units: bytes>
    ///
    /// Background completion progress of lun-copy job.
    ///
    /// </summary>
    [XmlElement("scanner-progress")]
    public decimal ScannerProgress
    {
      get
      {
        return this.ScannerProgressField;
      }
      set
      {
        // This is in bytes, counted against ScannerTotal. For example, 268435456 of 1073741824 is
        // 25 percent done.
        this.ScannerProgressField = value;
      }

    }

    /// <summary>
    /// <attribute, scanner total, 0 - Yes, units: bytes>
    ///
    /// Total completion progress required for completeting
    /// lun-copy job.
    ///
    /// </summary>
    [XmlElement("scanner-total")]
    public decimal ScannerTotal
    {
      get
      {
        return this.ScannerTotalField;
      }
      set
      {
        // This is in bytes. Guard against 0 before dividing ScannerProgress by it, because decimal
        // division by zero throws DivideByZeroException.
        this.ScannerTotalField = value;
      }

    }

    /// <summary>
    /// <attribute, source path, 0 - Yes>
    ///
    /// Source LUN path relative to the associated vserver.
    ///
    /// </summary>
    [XmlElement("source-path")]
    public string SourcePath
    {
      get
      {
        return this.SourcePathField;
      }
      set
      {
        // This is relative to SourceVserver.
        this.SourcePathField = value;
      }

    }

    /// <summary>
    /// <attribute, source snapshot instance uuid, 0 - Yes>
    ///
    /// The UUID of the source LUN's owning Volume's Instance.  This paramater
    /// is mandatory when cloning LUNs
    ///
    /// </summary>
    [XmlElement("source-snapshot-instance-uuid")]
    public string SourceSnapshotInstanceUuid
    {
      get
      {
        return this.SourceSnapshotInstanceUuidField;
      }
      set
      {
        // This is required when cloning LUNs. It is a plain string and is not parsed as a UUID
        // here.
        this.SourceSnapshotInstanceUuidField = value;
      }

    }

    /// <summary>
    /// <attribute, source vserver, 0 - Yes>
    ///
    /// The unique name of the vserver the source LUN is a part of.
    ///
    /// </summary>
    [XmlElement("source-vserver")]
    public string SourceVserver
    {
      get
      {
        return this.SourceVserverField;
      }
      set
      {
        this.SourceVserverField = value;
      }

    }

  } // LunCopyInfo
}
