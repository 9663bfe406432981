/*
 * Declares a request with no parameters and the result object its reply is deserialized into.
 * CfHwassistStats adds nothing to its cf-hwassist-stats root and names CfHwassistStatsResult as
 * its type argument. The result maps the children of a results element one to one into string
 * properties. Every value, counts included, is kept as text, so callers parse it themselves, and
 * an absent element leaves its property null.
 */
namespace GaldaLor.Filer.Cf
{
  using System = global::System;
  /// <summary>
  /// Having no fields of its own, this request serializes as an empty cf-hwassist-stats element.
  /// </summary>
  [System.Xml.Serialization.XmlRootAttribute("cf-hwassist-stats")]
  public class CfHwassistStats : GaldaLor.NaApi<GaldaLor.Filer.Cf.CfHwassistStatsResult>
  {
  }
  
  [System.Xml.Serialization.XmlRootAttribute("results")]
  public partial class CfHwassistStatsResult : GaldaLor.ApiResult
  {
    /// <summary>
    /// The fields are strings, not numbers, so each value arrives exactly as the response wrote it.
    /// Non-numeric text included, reading them cannot fail on a parse error.
    /// </summary>
    private string HwassistStatsAbnormalRebootField;
    private string HwassistStatsBadNvramIdField;
    private string HwassistStatsKeepAliveField;
    private string HwassistStatsLossOfHeartbeatField;
    private string HwassistStatsPostErrorField;
    /// <summary>
    /// The Rlm and Sp variants of power cycle, power off and reset are kept in separate fields with
    /// separate element names. Nothing in this class adds them together, so a total across both
    /// must be computed by the caller.
    /// </summary>
    private string HwassistStatsPowerCycleViaRlmField;
    private string HwassistStatsPowerCycleViaSpField;
    private string HwassistStatsPowerLossField;
    private string HwassistStatsPowerOffViaRlmField;
    private string HwassistStatsPowerOffViaSpField;
    private string HwassistStatsResetViaRlmField;
    private string HwassistStatsResetViaSpField;
    /// <summary>
    /// Like the other strings, SsMismatch has no Specified flag. When writing, its element is left
    /// out only when the string is null.
    /// </summary>
    private string HwassistStatsSsMismatchField;
    private string HwassistStatsTestField;
    /// <summary>
    /// TimesThrottled is text too, and comparing two such values as strings puts "10" before "9".
    /// Convert with long.Parse or similar before doing arithmetic or sorting.
    /// </summary>
    private string HwassistStatsTimesThrottledField;
    private string HwassistStatsUnknownAlertsField;
    private string HwassistStatsWatchdogResetField;
    private string NoStatsField;
    /// <summary>
    /// Each property only forwards to its field. The attribute's element name must match the
    /// response exactly, because XmlSerializer matches names case-sensitively and by default skips
    /// elements it does not recognize, leaving the property null.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-abnormal-reboot")]
    public string HwassistStatsAbnormalReboot
    {
      get
      {
        return this.HwassistStatsAbnormalRebootField;
      }
      set
      {
        this.HwassistStatsAbnormalRebootField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-bad-nvram-id")]
    public string HwassistStatsBadNvramId
    {
      get
      {
        return this.HwassistStatsBadNvramIdField;
      }
      set
      {
        this.HwassistStatsBadNvramIdField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-keep-alive")]
    public string HwassistStatsKeepAlive
    {
      get
      {
        return this.HwassistStatsKeepAliveField;
      }
      set
      {
        this.HwassistStatsKeepAliveField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-loss-of-heartbeat")]
    public string HwassistStatsLossOfHeartbeat
    {
      get
      {
        return this.HwassistStatsLossOfHeartbeatField;
      }
      set
      {
        this.HwassistStatsLossOfHeartbeatField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-post-error")]
    public string HwassistStatsPostError
    {
      get
      {
        return this.HwassistStatsPostErrorField;
      }
      set
      {
        this.HwassistStatsPostErrorField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-power-cycle-via-rlm")]
    public string HwassistStatsPowerCycleViaRlm
    {
      get
      {
        return this.HwassistStatsPowerCycleViaRlmField;
      }
      set
      {
        this.HwassistStatsPowerCycleViaRlmField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-power-cycle-via-sp")]
    public string HwassistStatsPowerCycleViaSp
    {
      get
      {
        return this.HwassistStatsPowerCycleViaSpField;
      }
      set
      {
        this.HwassistStatsPowerCycleViaSpField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-power-loss")]
    public string HwassistStatsPowerLoss
    {
      get
      {
        return this.HwassistStatsPowerLossField;
      }
      set
      {
        this.HwassistStatsPowerLossField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-power-off-via-rlm")]
    public string HwassistStatsPowerOffViaRlm
    {
      get
      {
        return this.HwassistStatsPowerOffViaRlmField;
      }
      set
      {
        this.HwassistStatsPowerOffViaRlmField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-power-off-via-sp")]
    public string HwassistStatsPowerOffViaSp
    {
      get
      {
        return this.HwassistStatsPowerOffViaSpField;
      }
      set
      {
        this.HwassistStatsPowerOffViaSpField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-reset-via-rlm")]
    public string HwassistStatsResetViaRlm
    {
      get
      {
        return this.HwassistStatsResetViaRlmField;
      }
      set
      {
        this.HwassistStatsResetViaRlmField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-reset-via-sp")]
    public string HwassistStatsResetViaSp
    {
      get
      {
        return this.HwassistStatsResetViaSpField;
      }
      set
      {
        this.HwassistStatsResetViaSpField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-ss-mismatch")]
    public string HwassistStatsSsMismatch
    {
      get
      {
        return this.HwassistStatsSsMismatchField;
      }
      set
      {
        this.HwassistStatsSsMismatchField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-test")]
    public string HwassistStatsTest
    {
      get
      {
        return this.HwassistStatsTestField;
      }
      set
      {
        this.HwassistStatsTestField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-times-throttled")]
    public string HwassistStatsTimesThrottled
    {
      get
      {
        return this.HwassistStatsTimesThrottledField;
      }
      set
      {
        this.HwassistStatsTimesThrottledField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-unknown-alerts")]
    public string HwassistStatsUnknownAlerts
    {
      get
      {
        return this.HwassistStatsUnknownAlertsField;
      }
      set
      {
        this.HwassistStatsUnknownAlertsField = value;
      }
    }
    
    [System.Xml.Serialization.XmlElementAttribute("hwassist-stats-watchdog-reset")]
    public string HwassistStatsWatchdogReset
    {
      get
      {
        return this.HwassistStatsWatchdogResetField;
      }
      set
      {
        this.HwassistStatsWatchdogResetField = value;
      }
    }
    
    /// <summary>
    /// NoStats is read like the counters, and the class derives nothing from it. A caller has to
    /// check NoStats and the other fields separately.
    /// </summary>
    [System.Xml.Serialization.XmlElementAttribute("no-stats")]
    public string NoStats
    {
      get
      {
        return this.NoStatsField;
      }
      set
      {
        this.NoStatsField = value;
      }
    }
  }
}
