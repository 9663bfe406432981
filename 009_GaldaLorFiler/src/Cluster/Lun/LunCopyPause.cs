using System;
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Lun {
  ///<summary>
  /// <p>
  /// Pauses a previously-started LUN copy operation identified by
  /// the given job UUID and LUN index.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Lun.LunCopyPauseResult" />
  ///
  ///<summary>
  [XmlRoot("lun-copy-pause")]
  public partial class LunCopyPause: NaApi<LunCopyPauseResult> {
    private string JobUuidField;
    private long? LunIndexField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LunIndexSpecified;
    /// <summary>
    ///  <p>
    /// Uniquely identifies the job to be paused.  
    ///  </p>
    /// </summary>
    [XmlElement("job-uuid")]
    public string JobUuid {
      get {
        // The job UUID and lun-index together select which LUN copy in the job is paused.
        return JobUuidField;
      }
      set {
        JobUuidField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// LUN Index of a specific LUN in the job to be paused.
    ///  </p>
    /// </summary>
    [XmlElement("lun-index")]
    public long? LunIndex {
      get {
        return LunIndexField;
      }
      set {
        LunIndexField = value;
        // Any assignment, including null, marks lun-index as specified for serialization.
        LunIndexSpecified = true;
      }
    }
  }
}
