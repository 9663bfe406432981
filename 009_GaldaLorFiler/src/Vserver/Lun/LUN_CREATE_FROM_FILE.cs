namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-create-from-file")]
  public partial class LunCreateFromFile : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunCreateFromFileResult>
  {
    private string ClassField;
    private string CommentField;
    private string FileNameField;
    private string OstypeField;
    private string PathField;
    private string QosPolicyGroupField;
    private bool? SpaceAllocationEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceAllocationEnabledSpecified;
    private bool? SpaceReservationEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceReservationEnabledSpecified;
    /// <summary>
    /// <attribute, class, 0 - No>
    ///
    /// The class of LUN; replaces the lunType parameter from
    /// the license-lun-create ZAPI.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "regular" - Default. LUN type for regular application LUNs </li>
    /// <li> "restored" - LUN type that is set for LUNs restored using NAPreserver </li>
    /// <li> "foreign" - LUN type for LUNs restored NAPreserver, based on an import from a foreign LUN (deprecated) </li>
    /// <li> "unknown" - LUN type for LUNs for which a type has not been assigned </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("class")]
    public string Class
    {
      get
      {
        return this.ClassField;
      }
      set
      {
        // This is a plain string. Its listed values differ from LunCreateBySize.Class, which has
        // "protocol" where this has "restored", so don't share one constant set between the two.
        this.ClassField = value;
      }

    }

    /// <summary>
    /// <attribute, comment, 0 - No>
    ///
    /// Comment string; can be NULL.
    ///
    /// </summary>
    [XmlElement("comment")]
    public string Comment
    {
      get
      {
        return this.CommentField;
      }
      set
      {
        // Null leaves comment out of the request.
        this.CommentField = value;
      }

    }

    /// <summary>
    /// <attribute, file name, 0 - Yes>
    ///
    /// The file name from which to extract the LUN.
    ///
    /// </summary>
    [XmlElement("file-name")]
    public string FileName
    {
      get
      {
        return this.FileNameField;
      }
      set
      {
        // This is the source file the LUN is built from. It is required, alongside Path for the
        // new LUN.
        this.FileNameField = value;
      }

    }

    /// <summary>
    /// <attribute, ostype, 0 - No>
    ///
    /// The LUN OS type. This is used to recognize
    /// the format of OS-level metadata managed
    /// internally, and to align I/O to block
    /// boundaries.
    ///
    /// Possible values:
    /// <ul>
    /// <li> "vmware" - VMware </li>
    /// <li> "windows_gpt" - Windows based GUID Partition Table </li>
    /// <li> "linux" - Linux </li>
    /// <li> "hyper_v" - Windows 2008 or later operating systems, or Hyper-V </li>
    /// <li> "xen" - Xen Server </li>
    /// <li> "solaris_efi" - Solaris Operating System that uses Extensible Firmware Interface </li>
    /// <li> "netware" - Novell Netware </li>
    /// <li> "windows_2000" - Windows 2000 </li>
    /// <li> "solaris" - Solaris Operating System that uses VTOC </li>
    /// <li> "aix" - AIX </li>
    /// <li> "hpux" - HP-UX </li>
    /// <li> "windows" - Windows 2003 or earlier operating systems </li>
    /// <li> "image" - Image </li>
    /// </ul>
    ///
    /// </summary>
    [XmlElement("ostype")]
    public string Ostype
    {
      get
      {
        return this.OstypeField;
      }
      set
      {
        // The OS type fixes the metadata format and the I/O alignment. Pick it to match the host
        // at creation time.
        this.OstypeField = value;
      }

    }

    /// <summary>
    /// <attribute, path, 0 - Yes>
    ///
    /// Path of LUN to be created.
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
        // This is where the new LUN will live. It is required.
        this.PathField = value;
      }

    }

    /// <summary>
    /// <attribute, qos policy group, 0 - No>
    ///
    /// QoS policy group name to be set on this LUN object
    ///
    /// </summary>
    [XmlElement("qos-policy-group")]
    public string QosPolicyGroup
    {
      get
      {
        return this.QosPolicyGroupField;
      }
      set
      {
        // Null omits the element and leaves the LUN without a named QoS policy group in the
        // request.
        this.QosPolicyGroupField = value;
      }

    }

    /// <summary>
    /// <attribute, space allocation enabled, 0 - No, default: false>
    ///
    /// If set to true, ONTAP will track if there are out of space conditions on
    /// the containing aggr/vol for this LUN. This enables very fine
    /// grained monitoring and alerting for the LUN being out of space
    /// and needing additional space to continue serving normal I/O. Note:
    /// this is commonly referred to as "Space Alerting" threshold alert. This
    /// is different from volume level space thresholds which need to be
    /// dealt with differently. Also note that host applications would need
    /// to opt-in actively to take advantage of this.
    ///
    /// </summary>
    [XmlElement("space-allocation-enabled")]
    public bool? SpaceAllocationEnabled
    {
      get
      {
        return this.SpaceAllocationEnabledField;
      }
      set
      {
        this.SpaceAllocationEnabledField = value;
    // Assigning false still raises SpaceAllocationEnabledSpecified, so an explicit false is sent
    // instead of the default.
    this.SpaceAllocationEnabledSpecified = true;
      }

    }

    /// <summary>
    /// <attribute, space reservation enabled, 0 - No, default: false>
    ///
    /// If set to true, volume's entire volume space will be reserved for
    /// LUN, i.e. fat LUN, and will make UNMAP to reclaim free space by
    /// host(s) ineffective. Note that this configuration allows LUN writes
    /// to not return out of space if volume space threshold is reached;
    /// however, there is no space for snapshot taking/fractional overwrite.
    /// Specifying "true" means you want lun size reserved.
    /// If this element is not set, it defaults to "false".
    /// NOTE: For new LUN creations, it is suggested not to set this and
    /// set volume with "space_guarantee" option to yield same configuration
    /// of thin while providing efficient UNMAP free space reclamations.
    ///
    /// </summary>
    [XmlElement("space-reservation-enabled")]
    public bool? SpaceReservationEnabled
    {
      get
      {
        return this.SpaceReservationEnabledField;
      }
      set
      {
        this.SpaceReservationEnabledField = value;
    // Any assignment raises SpaceReservationEnabledSpecified. To let the server default to false
    // and keep UNMAP effective, leave this untouched rather than setting false.
    this.SpaceReservationEnabledSpecified = true;
      }

    }

  } // LunCreateFromFile

  [XmlRoot("results")]
  public partial class LunCreateFromFileResult : GaldaLor.ApiResult
  {
    private decimal? ActualSizeField;
    /// <summary>
    /// <attribute, actual size, 0 - No>
    ///
    /// The size the LUN is after the create, which will
    /// either be make-size or larger.
    ///
    /// </summary>
    [XmlElement("actual-size")]
    public decimal? ActualSize
    {
      get
      {
        return this.ActualSizeField;
      }
      set
      {
        // This may be larger than what was asked, so base further size math on this value. It is
        // null when actual-size is absent.
        this.ActualSizeField = value;
      }

    }

  } // LunCreateFromFileResult
}
