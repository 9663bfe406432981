namespace GaldaLor.Filer.Vserver.Lun
{
  using global::System.Xml.Serialization;

  [XmlRoot("lun-create-by-size")]
  public partial class LunCreateBySize : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Lun.LunCreateBySizeResult>
  {
    private string ClassField;
    private string CommentField;
    private string ForeignDiskField;
    private string OstypeField;
    private string PathField;
    private decimal? PrefixSizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrefixSizeSpecified;
    private string QosPolicyGroupField;
    private decimal? SizeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SizeSpecified;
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
    /// <li> "protocol" - LUN type for LUNs used to send small amounts of data from clients to storage system applications (such as vol autosize) that act on that data </li>
    /// <li> "foreign" - LUN type for LUNs restored NAPreserver, based on an import from a foreign LUN </li>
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
        // This is a plain string. The values allowed here differ from LunCreateFromFile.Class, for
        // example "protocol" is accepted here but "restored" is not.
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
        this.CommentField = value;
      }

    }

    /// <summary>
    /// <attribute, foreign disk, 0 - No>
    ///
    /// Disk serial number of a foreign disk attached to
    /// storage system for LUN creation
    ///
    /// </summary>
    [XmlElement("foreign-disk")]
    public string ForeignDisk
    {
      get
      {
        return this.ForeignDiskField;
      }
      set
      {
        // This is the serial number of a foreign disk. Null omits foreign-disk from the request.
        this.ForeignDiskField = value;
      }

    }

    /// <summary>
    /// <attribute, ostype, 0 - No>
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
        // The OS type fixes the metadata format and the I/O alignment, so match it to the host
        // when the LUN is created.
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
    /// <attribute, prefix size, 0 - No>
    ///
    /// Prefix size of LUN to be created.
    ///
    /// </summary>
    [XmlElement("prefix-size")]
    public decimal? PrefixSize
    {
      get
      {
        return this.PrefixSizeField;
      }
      set
      {
        this.PrefixSizeField = value;
    // Any assignment raises PrefixSizeSpecified, so only set this when a prefix size is actually
    // wanted.
    this.PrefixSizeSpecified = true;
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
        // Null omits qos-policy-group from the request.
        this.QosPolicyGroupField = value;
      }

    }

    /// <summary>
    /// <attribute, size, 0 - Yes, units: bytes>
    ///
    /// Size of LUN to be created.
    ///
    /// </summary>
    [XmlElement("size")]
    public decimal? Size
    {
      get
      {
        return this.SizeField;
      }
      set
      {
        this.SizeField = value;
    // Size is in bytes and required. The server may round it up, for example a request for
    // 1000000000 can come back with a larger ActualSize. Assigning null still raises
    // SizeSpecified.
    this.SizeSpecified = true;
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
    // Assigning false still raises SpaceAllocationEnabledSpecified, sending an explicit false.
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
    // Any assignment raises SpaceReservationEnabledSpecified. Leave this untouched to get the
    // server default of false.
    this.SpaceReservationEnabledSpecified = true;
      }

    }

  } // LunCreateBySize

  [XmlRoot("results")]
  public partial class LunCreateBySizeResult : GaldaLor.ApiResult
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
        // This may exceed the requested Size. Use it for further size math, and treat null as the
        // element being absent.
        this.ActualSizeField = value;
      }

    }

  } // LunCreateBySizeResult
}
