namespace GaldaLor.Filer.Cluster.Ses {
  using global::System.Xml.Serialization;

  /// <summary>
  /// Describes SRL(Serial Redundant Link) port hub information.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Clock-delta
  /// (optional) - Clock delta(Positive means clock from this module is faster;
  /// negative means the opposite). Range: [-32768..32767].</li>
  /// <li>Disk-bay
  /// (optional) - Relative disk shelf identifier (numbering is done from top to
  /// bottom starting with 1).</li>
  /// <li>Insert-count
  /// (optional) - Count of monitor insertions since clear statistics command.</li>
  /// <li>Invalid-crc-count
  /// - Count of words with invalid CRC since clear statistics command.</li>
  /// <li>Invalid-word-count
  /// - Count of invalid transmission words since clear statistics command.</li>
  /// <li>Lip-count
  /// (optional) - Count of loop initialization cycles since clear statistics
  /// command.</li>
  /// <li>Loop-up-count
  /// - Count of loop-up events since clear statistics command.</li>
  /// <li>Port-id
  /// - Port identifier.</li>
  /// <li>Port-state
  /// - Port state.<br /> Possible values:
  /// <ul>
  /// <li>"received_valid_lip" -  Received a valid LIP.</li>
  /// <li>"sent_valid_lip" - Sent a valid LIP.</li>
  /// <li>"received_unexpected_lip" - Received an unexpected LIP (a LIP
  /// received while in the received LIP or sent LIP states).</li>
  /// <li>"error_timeout" - Communication error timeout.</li>
  /// <li>"retry_over" - Retry count exceeded.</li>
  /// <li>"loop_failure" -  Bypass failed.</li>
  /// <li>"loop_stabilization_period"  - Stabilizing loop.</li>
  /// <li>"long_stabilization_phase" - Long loop stabilization period is
  /// enforced on this port.</li>
  /// <li>"loop_ready" - Loop is operational.</li>
  /// <li>"error0" - Error 0.</li>
  /// <li>"error1" - Error 1.</li>
  /// <li>"error2" - Error 2.</li>
  /// <li>"error3" - Error 3.</li>
  /// <li>"error4" - Error 4.</li>
  /// <li>"error5" - Error 5.</li>
  /// <li>"error6" - Error 6.</li>
  /// <li>"loop_dump" - Loop dump.</li>
  /// </ul></li>
  /// <li>Stall-count
  /// (optional) - Count of data stalling events since clear statistics command.</li>
  /// <li>Utilization-percentage
  /// (optional) - Utilization percentage.</li>
  /// </ul>
  /// </summary>
  [XmlRoot("port-hub-info")]
  public partial class PortHubInfo : NaSerializable {
    private int? ClockDeltaField;
    private int? DiskBayField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskBaySpecified;
    private long? InsertCountField;
    private long? InvalidCrcCountField;
    private long? InvalidWordCountField;
    private long? LipCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LipCountSpecified;
    private long? LoopUpCountField;
    private string PortIdField;
    private string PortStateField;
    private long? StallCountField;
    private int? UtilizationPercentageField;
    /// <summary>
    /// Signed because the delta is positive when this module's clock runs faster and negative when
    /// it runs slower. The documented range of -32768 to 32767 fits easily in an int.
    /// </summary>
    [XmlElement("clock-delta")]
    public int? ClockDelta {
      get { return this.ClockDeltaField; }
      set { this.ClockDeltaField = value; }
    }

    /// <summary>
    /// Bays are numbered top to bottom starting at 1. Any assignment, even null, also sets
    /// DiskBaySpecified, the XmlSerializer flag that decides whether this optional element is
    /// written.
    /// </summary>
    [XmlElement("disk-bay")]
    public int? DiskBay {
      get { return this.DiskBayField; }
      set { this.DiskBayField = value; this.DiskBaySpecified = true; }
    }

    /// <summary>
    /// These counters are longs that restart from the last clear statistics command, so they are
    /// not totals since power-on.
    /// </summary>
    [XmlElement("insert-count")]
    public long? InsertCount {
      get { return this.InsertCountField; }
      set { this.InsertCountField = value; }
    }

    [XmlElement("invalid-crc-count")]
    public long? InvalidCrcCount {
      get { return this.InvalidCrcCountField; }
      set { this.InvalidCrcCountField = value; }
    }

    [XmlElement("invalid-word-count")]
    public long? InvalidWordCount {
      get { return this.InvalidWordCountField; }
      set { this.InvalidWordCountField = value; }
    }

    /// <summary>
    /// As with DiskBay, assigning here, even null, sets LipCountSpecified.
    /// </summary>
    [XmlElement("lip-count")]
    public long? LipCount {
      get { return this.LipCountField; }
      set { this.LipCountField = value; this.LipCountSpecified = true; }
    }

    [XmlElement("loop-up-count")]
    public long? LoopUpCount {
      get { return this.LoopUpCountField; }
      set { this.LoopUpCountField = value; }
    }

    [XmlElement("port-id")]
    public string PortId {
      get { return this.PortIdField; }
      set { this.PortIdField = value; }
    }

    /// <summary>
    /// Kept as a string rather than an enum, so a state outside the documented list still
    /// deserializes instead of making XmlSerializer throw.
    /// </summary>
    [XmlElement("port-state")]
    public string PortState {
      get { return this.PortStateField; }
      set { this.PortStateField = value; }
    }

    [XmlElement("stall-count")]
    public long? StallCount {
      get { return this.StallCountField; }
      set { this.StallCountField = value; }
    }

    [XmlElement("utilization-percentage")]
    public int? UtilizationPercentage {
      get { return this.UtilizationPercentageField; }
      set { this.UtilizationPercentageField = value; }
    }
  }

  /// <summary>
  /// Describes module information.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Is-module-error
  /// - Boolean that determines whether the module has an error.</li>
  /// <li>Is-sas-expander-master-module
  /// (optional) - Boolean that determines whether the module is the SAS expander
  /// master module (SEMC).</li>
  /// <li>Module-number
  /// - Module number (numbering is done from right to left, starting with 1).</li>
  /// </ul>
  /// </summary>
  [XmlRoot("module-info")]
  public partial class ModuleInfo : NaSerializable {
    private bool? IsModuleErrorField;
    private bool? IsSasExpanderMasterModuleField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSasExpanderMasterModuleSpecified;
    private int? ModuleNumberField;
    [XmlElement("is-module-error")]
    public bool? IsModuleError {
      get { return this.IsModuleErrorField; }
      set { this.IsModuleErrorField = value; }
    }

    /// <summary>
    /// Assigning sets IsSasExpanderMasterModuleSpecified, so the optional element is marked for
    /// output even when the value is null.
    /// </summary>
    [XmlElement("is-sas-expander-master-module")]
    public bool? IsSasExpanderMasterModule {
      get { return this.IsSasExpanderMasterModuleField; }
      set { this.IsSasExpanderMasterModuleField = value; this.IsSasExpanderMasterModuleSpecified = true; }
    }

    /// <summary>
    /// Modules are numbered right to left starting at 1, the opposite direction from disk bays.
    /// </summary>
    [XmlElement("module-number")]
    public int? ModuleNumber {
      get { return this.ModuleNumberField; }
      set { this.ModuleNumberField = value; }
    }
  }

  /// <summary>
  /// Describes enclosure information.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Enclosure-type
  /// - Enclosure, hub or module type.</li>
  /// <li>Module-list
  /// - List of modules 
  /// <br> Attributes (of module-info):
  /// <ul>
  /// <li>Is-module-error - Boolean that determines whether the module has an error.</li>
  /// <li>Is-sas-expander-master-module (optional) - Boolean that determines whether the module is the SAS expander master module (SEMC).</li>
  /// <li>Module-number - Module number (numbering is done from right to left, starting with 1).</li>
  /// </ul></li>
  /// </ul>
  /// </summary>
  [XmlRoot("enclosure-info")]
  public partial class EnclosureInfo : NaSerializable {
    private string EnclosureTypeField;
    private ModuleInfo[] ModuleListField;
    [XmlElement("enclosure-type")]
    public string EnclosureType {
      get { return this.EnclosureTypeField; }
      set { this.EnclosureTypeField = value; }
    }

    /// <summary>
    /// Serialized as a module-list wrapper with one module-info child per entry. XmlSerializer
    /// writes an empty wrapper for an empty array and leaves it out for null.
    /// </summary>
    [XmlArrayItem("module-info"), XmlArray("module-list")]
    public ModuleInfo[] ModuleList {
      get { return this.ModuleListField; }
      set { this.ModuleListField = value; }
    }
  }

  /// <summary>
  /// Describes Ariodata specific information.
  ///
  /// Attributes:
  /// <ul>
  /// <li>Ariodata-serial-no
  /// - Ariodata assigned serial number of the enclosure.</li>
  /// </ul>
  /// </summary>
  [XmlRoot("ariodata-specific-info")]
  public partial class AriodataSpecificInfo : NaSerializable {
    private string AriodataSerialNoField;
    [XmlElement("ariodata-serial-no")]
    public string AriodataSerialNo {
      get { return this.AriodataSerialNoField; }
      set { this.AriodataSerialNoField = value; }
    }
  }

}
