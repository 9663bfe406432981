/*
 * Maps a job-schedule-cron-info element: a schedule name and description as strings, plus five int
 * arrays for the cron day, day of week, hour, minute and month. Each array is written as a wrapper
 * element with one child per value. The arrays carry no Specified flag, so a null array leaves its
 * wrapper out.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Job;

namespace GaldaLor.Filer.Cluster.Job {
[global::System.Xml.Serialization.XmlRootAttribute("job-schedule-cron-info")]
public partial class JobScheduleCronInfo : NaSerializable  {
    private int[] JobScheduleCronDayField;
    private int[] JobScheduleCronDayOfWeekField;
    private int[] JobScheduleCronHourField;
    private int[] JobScheduleCronMinuteField;
    private int[] JobScheduleCronMonthField;
    private string JobScheduleDescriptionField;
    private string JobScheduleNameField;
    /// <summary>
    /// The item elements are named cron-day-of-month, while the wrapper is named
    /// job-schedule-cron-day.
    /// </summary>
    [XmlArray("job-schedule-cron-day")]
    [XmlArrayItem("cron-day-of-month")]
    public int[] JobScheduleCronDay {
      get { return JobScheduleCronDayField; }
      set { JobScheduleCronDayField = value; }
    }
    
    [XmlArray("job-schedule-cron-day-of-week")]
    [XmlArrayItem("cron-day-of-week")]
    public int[] JobScheduleCronDayOfWeek {
      get { return JobScheduleCronDayOfWeekField; }
      set { JobScheduleCronDayOfWeekField = value; }
    }
    
    /// <summary>
    /// For example, {2, 14} is written as
    /// &lt;job-schedule-cron-hour&gt;&lt;cron-hour&gt;2&lt;/cron-hour&gt;&lt;cron-hour&gt;14&lt;/cron-hour&gt;&lt;/job-schedule-cron-hour&gt;,
    /// and an empty array gives the bare wrapper.
    /// </summary>
    [XmlArray("job-schedule-cron-hour")]
    [XmlArrayItem("cron-hour")]
    public int[] JobScheduleCronHour {
      get { return JobScheduleCronHourField; }
      set { JobScheduleCronHourField = value; }
    }
    
    [XmlArray("job-schedule-cron-minute")]
    [XmlArrayItem("cron-minute")]
    public int[] JobScheduleCronMinute {
      get { return JobScheduleCronMinuteField; }
      set { JobScheduleCronMinuteField = value; }
    }
    
    [XmlArray("job-schedule-cron-month")]
    [XmlArrayItem("cron-month")]
    public int[] JobScheduleCronMonth {
      get { return JobScheduleCronMonthField; }
      set { JobScheduleCronMonthField = value; }
    }
    
    [XmlElement("job-schedule-description")]
    public string JobScheduleDescription {
      get { return JobScheduleDescriptionField; }
      set { JobScheduleDescriptionField = value; }
    }
    
    [XmlElement("job-schedule-name")]
    public string JobScheduleName {
      get { return JobScheduleNameField; }
      set { JobScheduleNameField = value; }
    }
}
}
