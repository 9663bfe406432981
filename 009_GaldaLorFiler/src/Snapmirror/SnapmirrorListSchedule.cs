using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapmirror
{
    /// <summary>
    /// Gets the list of snapmirror schedules.<br>
    /// </summary>
    [XmlRoot("snapmirror-list-schedule")]
    public class SnapmirrorListSchedule : NaApi<SnapmirrorListScheduleResult>
    {
        /// <summary>
        /// Could contain secondary volume path or qtree path.<br>
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation { get; set; }
    }

    /// <summary>
    /// If the "snapmirror-schedules" wrapper is absent, SnapmirrorSchedules stays null, so callers
    /// should check for null.
    /// </summary>
    [XmlRoot("results")]
    public class SnapmirrorListScheduleResult : ApiResult
    {
        /// <summary>
        /// An array of snapmirror schedules
        /// </summary>
        [XmlArray("snapmirror-schedules")]
        [XmlArrayItem("snapmirror-schedule-info")]
        public SnapmirrorScheduleInfo[] SnapmirrorSchedules { get; set; }
    }
}
