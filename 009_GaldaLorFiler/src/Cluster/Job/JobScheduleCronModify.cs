using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Cluster.Job {
  ///<summary>
  /// <p>
  /// Modifies cron schedule information attributed with a particular job-schedule.
  /// </p>
  /// </summary>
  /// 
  ///<seealso cref="GaldaLor.Filer.Cluster.Job.JobScheduleCronModifyResult" />
  ///
  ///<summary>
  [XmlRoot("job-schedule-cron-modify")]
  public partial class JobScheduleCronModify: NaApi<JobScheduleCronModifyResult> {
    private int[] JobScheduleCronDayField;
    private int[] JobScheduleCronDayOfWeekField;
    private int[] JobScheduleCronHourField;
    private int[] JobScheduleCronMinuteField;
    private int[] JobScheduleCronMonthField;
    private string JobScheduleNameField;
    /// <summary>
    ///  <p>
    /// Specifies day-of-month values.
    ///  </p>
    /// 
    ///  <p>
    /// The values specified can be an integer value from [1-31].
    ///  </p>
    /// 
    ///  <p>
    /// If not specified means any day.
    ///  </p>
    /// </summary>
    [XmlArray("job-schedule-cron-day")]
    [XmlArrayItem("cron-day-of-month")]
    public int[] JobScheduleCronDay {
      get {
        // Days 1 to 31. A null array writes no element, while an empty array writes an empty
        // wrapper. Leaving the element out means any day.
        return JobScheduleCronDayField;
      }
      set {
        JobScheduleCronDayField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Specifies day-of-week values.
    ///  </p>
    /// 
    ///  <p>
    /// The values specified can be an integer value from [0-6].
    ///  </p>
    /// 
    ///  <p>
    /// An empty array means any day of the week.
    ///  </p>
    /// </summary>
    [XmlArray("job-schedule-cron-day-of-week")]
    [XmlArrayItem("cron-day-of-week")]
    public int[] JobScheduleCronDayOfWeek {
      get {
        // Days of the week 0 to 6. An empty array means any day of the week.
        return JobScheduleCronDayOfWeekField;
      }
      set {
        JobScheduleCronDayOfWeekField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Specifies hourly values.
    ///  </p>
    /// 
    ///  <p>
    /// The values specified can be an integer value from [0-23].
    ///  </p>
    /// 
    ///  <p>
    /// An empty array means any hour.
    ///  </p>
    /// </summary>
    [XmlArray("job-schedule-cron-hour")]
    [XmlArrayItem("cron-hour")]
    public int[] JobScheduleCronHour {
      get {
        // Hours 0 to 23. For example, hours {2} with minutes {0, 30} runs the job at 02:00 and
        // 02:30.
        return JobScheduleCronHourField;
      }
      set {
        JobScheduleCronHourField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Specifies minute values.
    ///  </p>
    /// 
    ///  <p>
    /// The values can be an integer value from [0-59].
    ///  </p>
    /// 
    ///  <p>
    /// An empty array means any minute.
    ///  </p>
    /// </summary>
    [XmlArray("job-schedule-cron-minute")]
    [XmlArrayItem("cron-minute")]
    public int[] JobScheduleCronMinute {
      get {
        // Minutes 0 to 59. An empty array means any minute, so empty hours and minutes together
        // run the job every minute.
        return JobScheduleCronMinuteField;
      }
      set {
        JobScheduleCronMinuteField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// Specifies monthly values.
    ///  </p>
    /// 
    ///  <p>
    /// The values specified can be an integer value from [1-12].
    ///  </p>
    /// 
    ///  <p>
    /// An empty array means any month.
    ///  </p>
    /// </summary>
    [XmlArray("job-schedule-cron-month")]
    [XmlArrayItem("cron-month")]
    public int[] JobScheduleCronMonth {
      get {
        // Months 1 to 12. None of the cron values are range-checked here.
        return JobScheduleCronMonthField;
      }
      set {
        JobScheduleCronMonthField = value;
      }
    }
    /// <summary>
    ///  <p>
    /// The name of the job-schedule whose information is to be
    /// modified.
    ///  </p>
    /// </summary>
    [XmlElement("job-schedule-name")]
    public string JobScheduleName {
      get {
        // Names the existing job schedule whose cron fields change.
        return JobScheduleNameField;
      }
      set {
        JobScheduleNameField = value;
      }
    }
  }
}
