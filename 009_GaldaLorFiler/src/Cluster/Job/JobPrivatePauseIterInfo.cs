using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Job {
  ///<summary>
  /// <p>
  /// This is a container for the output produced by job-private-pause-iter.
  /// </p>
  /// 
  ///<remarks>
  /// job-private_key represents the private job which was processed.  error_code and
  /// error_message indicate whether there was an error in processing
  /// the job (0 represents success).
  ///</remarks>
  ///
  ///<seealso cref="GaldaLor.Filer.Cluster.Job" />
  ///
  ///<summary>
  [XmlRoot("job-private-pause-iter-info")]
  public partial class JobPrivatePauseIterInfo: NaSerializable {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    private JobInfo JobPrivateKeyField;
    /// <summary>
    /// Zero marks success for this private job. When it is nonzero, error-message gives the cause.
    /// </summary>
    [XmlElement("error-code")]
    public long? ErrorCode {
      get {
        return ErrorCodeField;
      }
      set {
        ErrorCodeField = value;
        // Any assignment marks error-code as present.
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
    /// The unique identifier for the private job.
    ///  </p>
    /// </summary>
    [XmlElement("job-private-key")]
    public JobInfo JobPrivateKey {
      // The private job this entry reports on, read from job-private-key rather than job-key.
      get {
        return JobPrivateKeyField;
      }
      set {
        JobPrivateKeyField = value;
      }
    }
  }
}
