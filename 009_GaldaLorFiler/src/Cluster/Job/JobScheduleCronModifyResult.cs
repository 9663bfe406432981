using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Job {
  ///<summary>
  /// <p>
  /// Output of the "job-schedule-cron-modify" API.
  /// <p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Job.JobScheduleCronModify" />
  ///
  ///<summary>
  [XmlRoot("results")]
  public class JobScheduleCronModifyResult: ApiResult {
  }
}
