using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Job {
  ///<summary>
  /// <p>
  /// This is a container for the output produced by job-resume-iter.
  /// </p>
  /// 
  ///<remarks>
  /// job_key represents the job which was processed.  error_code and
  /// error_message indicate whether there was an error in processing
  /// the job (0 represents success).
  ///</remarks>
  ///
  ///<seealso cref="GaldaLor.Filer.Cluster.Job" />
  ///
  ///<summary>
  [XmlRoot("job-resume-iter-info")]
  public partial class JobResumeIterInfo: NaSerializable {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private JobInfo JobKeyField;
    /// <summary>
    /// Zero means the job was processed without error. Null means the reply had no error-code
    /// element.
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode {
      get {
        return ErrorCodeField;
      }
      set {
        ErrorCodeField = value;
        // Set on every assignment so that the element is serialized.
        ErrorCodeSpecified = true;
      }
    }
    [XmlElement("error-message")]
    public string ErrorMessage {
      get {
        return ErrorMessageField;
      }
      set {
        ErrorMessageField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The unique identifier for the job.
    ///  </p>
    /// </summary>
    [XmlElement("job-key")]
    public JobInfo JobKey {
      // Identifies which job this entry reports on.
      get {
        return JobKeyField;
      }
      set {
        JobKeyField = value;
      }
    }
  }
}
