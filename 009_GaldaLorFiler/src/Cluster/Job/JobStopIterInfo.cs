/*
 * Maps a job-stop-iter-info element: an optional error-code and error-message, plus the job they
 * concern, nested as a full JobInfo under job-key.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Job;

namespace GaldaLor.Filer.Cluster.Job {
[global::System.Xml.Serialization.XmlRootAttribute("job-stop-iter-info")]
public partial class JobStopIterInfo : NaSerializable  {
    private long? ErrorCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ErrorCodeSpecified;
    private string ErrorMessageField;
    /// <summary>
    /// Holds a complete JobInfo, so all of that type's elements and Specified flags apply inside
    /// job-key.
    /// </summary>
    private JobInfo JobKeyField;
    [XmlElement("error-code")]
    public long? ErrorCode {
      get { return ErrorCodeField; }
      set { ErrorCodeField = value;
        ErrorCodeSpecified = true; }
    }
    
    [XmlElement("error-message")]
    public string ErrorMessage {
      get { return ErrorMessageField; }
      set { ErrorMessageField = value; }
    }
    
    [XmlElement("job-key")]
    public JobInfo JobKey {
      get { return JobKeyField; }
      set { JobKeyField = value; }
    }
}
}
