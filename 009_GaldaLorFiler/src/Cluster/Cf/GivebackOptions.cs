using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf {
  [XmlRoot("giveback-options")]
  public partial class GivebackOptions : NaSerializable {
    private Nullable<bool> AutoGivebackAfterPanicEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackAfterPanicEnabledSpecified;
    private Nullable<bool> AutoGivebackEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackEnabledSpecified;
    private Nullable<bool> AutoGivebackOverrideVetoesEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackOverrideVetoesEnabledSpecified;
    private Nullable<int> AutogivebackDelayField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutogivebackDelaySpecified;
    private Nullable<bool> CheckPartnerEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckPartnerEnabledSpecified;
    private Nullable<int> GivebackAttemptsCountField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GivebackAttemptsCountSpecified;
    private Nullable<int> GivebackAttemptsIntervalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GivebackAttemptsIntervalSpecified;
    /// <summary>
    /// Indicates whether auto giveback after panic is enabled on the node.
    /// Possible values:
    /// "true":  Automatic giveback after panic is allowed, if possible.
    ///            For a takeover due to panic, the node automatically performs a
    /// giveback to its partner if the node has rebooted successfully.
    /// "false": Automatic giveback after panic is disabled.
    /// </summary>
    [XmlElement("auto-giveback-after-panic-enabled")]
    public Nullable<bool> AutoGivebackAfterPanicEnabled {
      get {
        // Nullable bools let "not set" differ from false. Only members that have been assigned get
        // their Specified flag set and are written to the request.
        return this.AutoGivebackAfterPanicEnabledField;
      }
      set {
        this.AutoGivebackAfterPanicEnabledField = value;
        this.AutoGivebackAfterPanicEnabledSpecified = true;
      }
    }
    /// <summary>
    /// Specifies whether automatic giveback is enabled for the node.
    /// Possible values: 
    /// "true":  Allow automatic giveback if possible. This is the default value.
    /// "false": Automatic giveback is not enabled.
    /// </summary>
    [XmlElement("auto-giveback-enabled")]
    public Nullable<bool> AutoGivebackEnabled {
      // Leaving this unassigned keeps the server default of true, so turning automatic giveback
      // off needs an explicit false.
      get {
        return this.AutoGivebackEnabledField;
      }
      set {
        this.AutoGivebackEnabledField = value;
        this.AutoGivebackEnabledSpecified = true;
      }
    }
    /// <summary>
    /// Indicates whether vetoed automatic giveback is enabled for the node.
    /// Possible values:
    /// "true":  Vetoed automatic giveback is enabled.
    /// "false": Vetoed automatic giveback is not enabled.This is the default value.
    /// </summary>
    [XmlElement("auto-giveback-override-vetoes-enabled")]
    public Nullable<bool> AutoGivebackOverrideVetoesEnabled {
      get {
        // This defaults to false, unlike AutoGivebackEnabled. Omitting it and sending false end up
        // the same.
        return this.AutoGivebackOverrideVetoesEnabledField;
      }
      set {
        this.AutoGivebackOverrideVetoesEnabledField = value;
        this.AutoGivebackOverrideVetoesEnabledSpecified = true;
      }
    }
    /// <summary>
    /// Specifies the delay, in seconds, between the end of
    /// the boot process and the beginning of the node giveback.
    /// This value applies only to automatic giveback.
    /// Possible values: 0-600. Default value is 300 seconds.
    /// </summary>
    [XmlElement("autogiveback-delay")]
    public Nullable<int> AutogivebackDelay {
      get {
        // The allowed range is 0-600 seconds with a default of 300. The setter does not check the
        // range, so any value is sent as given.
        return this.AutogivebackDelayField;
      }
      set {
        this.AutogivebackDelayField = value;
        this.AutogivebackDelaySpecified = true;
      }
    }
    /// <summary>
    /// Indicates whether checking for operational partner is enabled on the node.
    /// Possible values:
    /// "true":  Checking of operational partner is enabled.
    /// "false": Checking of operational partner is disabled.
    /// </summary>
    [XmlElement("check-partner-enabled")]
    public Nullable<bool> CheckPartnerEnabled {
      get {
        return this.CheckPartnerEnabledField;
      }
      set {
        this.CheckPartnerEnabledField = value;
        this.CheckPartnerEnabledSpecified = true;
      }
    }
    /// <summary>
    /// Indicates the maximum giveback attempts.
    /// Possible values: 1-10. Default value is 5.
    /// </summary>
    [XmlElement("giveback-attempts-count")]
    public Nullable<int> GivebackAttemptsCount {
      get {
        // The allowed range is 1-10, but nothing here enforces it.
        return this.GivebackAttemptsCountField;
      }
      set {
        this.GivebackAttemptsCountField = value;
        this.GivebackAttemptsCountSpecified = true;
      }
    }
    /// <summary>
    /// Specifies the interval, in seconds, between giveback attempts.
    /// Possible values: 60-600. Default value is 180.
    /// </summary>
    [XmlElement("giveback-attempts-interval")]
    public Nullable<int> GivebackAttemptsInterval {
      get {
        // The allowed range is 60-600 seconds. With the defaults, 5 attempts 180 seconds apart
        // span 4 × 180 = 720 seconds from the first attempt to the last.
        return this.GivebackAttemptsIntervalField;
      }
      set {
        this.GivebackAttemptsIntervalField = value;
        this.GivebackAttemptsIntervalSpecified = true;
      }
    }
  }
}
