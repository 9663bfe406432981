using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
  /// <summary>
  /// Resumes a suspended aggregate scrub on the specified aggregate.
  /// </summary>
  [XmlRoot("aggr-scrub-resume")]
  public partial class AggrScrubResume : NaApi<AggrScrubResumeResult> {
    private string AggregateField;
    private string PlexField;
    private string RaidgroupField;
    /// <summary>
    /// Name of the aggregate whose scrub is to be resumed.
    /// </summary>
    [XmlElement("aggregate")]
    public string Aggregate {
      get {
        // Plex and Raidgroup only narrow the resume. Leaving both null resumes the scrub for the
        // whole aggregate named here.
        return this.AggregateField;
      }
      set {
        this.AggregateField = value;
      }
    }
    /// <summary>
    /// If specified, resume the scrub for the specified plex in
    /// the aggregate.
    /// </summary>
    [XmlElement("plex")]
    public string Plex {
      get {
        return this.PlexField;
      }
      set {
        this.PlexField = value;
      }
    }
    /// <summary>
    /// If specified, resume the scrub for the specified raidgroup
    /// in the plex.
    /// </summary>
    [XmlElement("raidgroup")]
    public string Raidgroup {
      get {
        // The raidgroup is described as belonging to the plex, so it scopes within Plex when both
        // are set.
        return this.RaidgroupField;
      }
      set {
        this.RaidgroupField = value;
      }
    }
  }
  /// <summary>
  /// Resumes a suspended aggregate scrub on the specified aggregate.
  /// </summary>
  [XmlRoot("results")]
  public class AggrScrubResumeResult : ApiResult {
  }
}
