/*
 * Pairs a request for synchronous schedules with its reply for XmlSerializer. The request sends
 * one destination location. The reply, read from a results root, gives an array of schedule
 * entries.
 */
namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-list-sync-schedule")]
    public partial class SnapmirrorListSyncSchedule : NaApi<SnapmirrorListSyncScheduleResult> {
        /// <summary>
        /// This is the only request value. When it is null, XmlSerializer omits the element from
        /// the request.
        /// </summary>
        private string DestinationLocationField;
        
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnapmirrorListSyncScheduleResult : ApiResult {
        private SnapmirrorSyncScheduleInfo[] SnapmirrorSyncSchedulesField;
        
        /// <summary>
        /// The schedules come wrapped in snapmirror-sync-schedules, one
        /// snapmirror-sync-schedule-info per entry. The property is null when the wrapper is absent
        /// and empty when the wrapper has no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("snapmirror-sync-schedules")]
        [System.Xml.Serialization.XmlArrayItemAttribute("snapmirror-sync-schedule-info")]
        public SnapmirrorSyncScheduleInfo[] SnapmirrorSyncSchedules {
            get {
                return this.SnapmirrorSyncSchedulesField;
            }
            set {
                this.SnapmirrorSyncSchedulesField = value;
            }
        }
    }
}
