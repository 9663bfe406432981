/*
 * Maps a job-info element describing one job, read and written by XmlSerializer through the
 * NaSerializable base. Text members such as name, node, state, type and uuid are strings. The two
 * flags are bool?, the four time values are int?, and the id and status code are decimal?. Every
 * nullable member has a public XmlIgnore flag that its setter sets to true, and XmlSerializer uses
 * that flag to decide whether to write the element. Strings have no flag and are left out while
 * null.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Job;

namespace GaldaLor.Filer.Cluster.Job {
[global::System.Xml.Serialization.XmlRootAttribute("job-info")]
public partial class JobInfo : NaSerializable  {
    private bool? IsRestartedField;
    /// <summary>
    /// Raised by the IsRestarted setter. Deserialization runs that setter when is-restarted is
    /// present, so the flag then also shows whether the element was there.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRestartedSpecified;
    private string JobAffinityField;
    private string JobCategoryField;
    private string JobCompletionField;
    private string JobDescriptionField;
    /// <summary>
    /// The dropdead, end, queue and start times are int?, so each accepts at most 2147483647, and a
    /// larger number in the XML makes deserialization fail.
    /// </summary>
    private int? JobDropdeadTimeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobDropdeadTimeSpecified;
    private int? JobEndTimeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobEndTimeSpecified;
    /// <summary>
    /// Stored as decimal? rather than an integer type. For example,
    /// &lt;job-id&gt;4711&lt;/job-id&gt; reads as 4711m and sets JobIdSpecified.
    /// </summary>
    private decimal? JobIdField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobIdSpecified;
    private string JobNameField;
    private string JobNodeField;
    private string JobPriorityField;
    private string JobProcessField;
    private string JobProgressField;
    private int? JobQueueTimeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobQueueTimeSpecified;
    /// <summary>
    /// This is a string, unlike its bool? neighbour JobRestartIsOrWasDelayed, so it has no flag and
    /// is simply omitted while null.
    /// </summary>
    private string JobRestartIsDelayedByModuleField;
    private bool? JobRestartIsOrWasDelayedField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobRestartIsOrWasDelayedSpecified;
    private string JobScheduleField;
    private int? JobStartTimeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStartTimeSpecified;
    private string JobStateField;
    /// <summary>
    /// Uses the same decimal? form as JobIdField, with its own JobStatusCodeSpecified flag.
    /// </summary>
    private decimal? JobStatusCodeField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobStatusCodeSpecified;
    private string JobTypeField;
    private string JobUsernameField;
    private string JobUuidField;
    private string JobVserverField;
    [XmlElement("is-restarted")]
    public bool? IsRestarted {
      get { return IsRestartedField; }
      set { IsRestartedField = value;
        IsRestartedSpecified = true; }
    }
    
    [XmlElement("job-affinity")]
    public string JobAffinity {
      get { return JobAffinityField; }
      set { JobAffinityField = value; }
    }
    
    [XmlElement("job-category")]
    public string JobCategory {
      get { return JobCategoryField; }
      set { JobCategoryField = value; }
    }
    
    [XmlElement("job-completion")]
    public string JobCompletion {
      get { return JobCompletionField; }
      set { JobCompletionField = value; }
    }
    
    [XmlElement("job-description")]
    public string JobDescription {
      get { return JobDescriptionField; }
      set { JobDescriptionField = value; }
    }
    
    /// <summary>
    /// Like the other int? times, assigning any value, including 0, sets the flag, so the element
    /// is written.
    /// </summary>
    [XmlElement("job-dropdead-time")]
    public int? JobDropdeadTime {
      get { return JobDropdeadTimeField; }
      set { JobDropdeadTimeField = value;
        JobDropdeadTimeSpecified = true; }
    }
    
    [XmlElement("job-end-time")]
    public int? JobEndTime {
      get { return JobEndTimeField; }
      set { JobEndTimeField = value;
        JobEndTimeSpecified = true; }
    }
    
    /// <summary>
    /// Setting JobId to null still sets JobIdSpecified, so clear the flag directly to stop job-id
    /// from being written.
    /// </summary>
    [XmlElement("job-id")]
    public decimal? JobId {
      get { return JobIdField; }
      set { JobIdField = value;
        JobIdSpecified = true; }
    }
    
    [XmlElement("job-name")]
    public string JobName {
      get { return JobNameField; }
      set { JobNameField = value; }
    }
    
    [XmlElement("job-node")]
    public string JobNode {
      get { return JobNodeField; }
      set { JobNodeField = value; }
    }
    
    [XmlElement("job-priority")]
    public string JobPriority {
      get { return JobPriorityField; }
      set { JobPriorityField = value; }
    }
    
    [XmlElement("job-process")]
    public string JobProcess {
      get { return JobProcessField; }
      set { JobProcessField = value; }
    }
    
    [XmlElement("job-progress")]
    public string JobProgress {
      get { return JobProgressField; }
      set { JobProgressField = value; }
    }
    
    [XmlElement("job-queue-time")]
    public int? JobQueueTime {
      get { return JobQueueTimeField; }
      set { JobQueueTimeField = value;
        JobQueueTimeSpecified = true; }
    }
    
    [XmlElement("job-restart-is-delayed-by-module")]
    public string JobRestartIsDelayedByModule {
      get { return JobRestartIsDelayedByModuleField; }
      set { JobRestartIsDelayedByModuleField = value; }
    }
    
    /// <summary>
    /// Parsed as an XML boolean, so the element text may be true, false, 1 or 0.
    /// </summary>
    [XmlElement("job-restart-is-or-was-delayed")]
    public bool? JobRestartIsOrWasDelayed {
      get { return JobRestartIsOrWasDelayedField; }
      set { JobRestartIsOrWasDelayedField = value;
        JobRestartIsOrWasDelayedSpecified = true; }
    }
    
    [XmlElement("job-schedule")]
    public string JobSchedule {
      get { return JobScheduleField; }
      set { JobScheduleField = value; }
    }
    
    [XmlElement("job-start-time")]
    public int? JobStartTime {
      get { return JobStartTimeField; }
      set { JobStartTimeField = value;
        JobStartTimeSpecified = true; }
    }
    
    [XmlElement("job-state")]
    public string JobState {
      get { return JobStateField; }
      set { JobStateField = value; }
    }
    
    [XmlElement("job-status-code")]
    public decimal? JobStatusCode {
      get { return JobStatusCodeField; }
      set { JobStatusCodeField = value;
        JobStatusCodeSpecified = true; }
    }
    
    [XmlElement("job-type")]
    public string JobType {
      get { return JobTypeField; }
      set { JobTypeField = value; }
    }
    
    [XmlElement("job-username")]
    public string JobUsername {
      get { return JobUsernameField; }
      set { JobUsernameField = value; }
    }
    
    [XmlElement("job-uuid")]
    public string JobUuid {
      get { return JobUuidField; }
      set { JobUuidField = value; }
    }
    
    [XmlElement("job-vserver")]
    public string JobVserver {
      get { return JobVserverField; }
      set { JobVserverField = value; }
    }
}
}
