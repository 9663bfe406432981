/*
 * Models a dashboard-alarm-threshold-info element. The metric type, the warning and critical
 * thresholds and their units are all strings. The notification switch is Nullable<bool> and the
 * polling interval Nullable<int>, and each of those two is paired with a Specified flag that its
 * setter raises. Because the thresholds are text, this type makes no numeric comparison or
 * ordering check between warning and critical.
 */
namespace GaldaLor.Filer.Cluster.Dashboard
{
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("dashboard-alarm-threshold-info")]
    public partial class DashboardAlarmThresholdInfo : global::GaldaLor.NaSerializable
    {
        /// <summary>
        /// Thresholds are held as raw strings with no parsing, so a value such as 90 round-trips as
        /// the text 90 and a non-numeric string is kept as is.
        /// </summary>
        private string CriticalThresholdField;

        private string DashboardMetricTypeField;

        private global::System.Nullable<bool> IsUserNotificationEnabledField;

        private bool IsUserNotificationEnabledFieldField;

        private global::System.Nullable<int> PollingIntervalField;

        private bool PollingIntervalFieldField;

        private string ThresholdUnitsField;

        private string WarningThresholdField;

        [System.Xml.Serialization.XmlElementAttribute("critical-threshold")]
        public string CriticalThreshold
        {
            get
            {
                return this.CriticalThresholdField;
            }
            set
            {
                this.CriticalThresholdField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("dashboard-metric-type")]
        public string DashboardMetricType
        {
            get
            {
                return this.DashboardMetricTypeField;
            }
            set
            {
                this.DashboardMetricTypeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-user-notification-enabled")]
        public global::System.Nullable<bool> IsUserNotificationEnabled
        {
            get
            {
                return this.IsUserNotificationEnabledField;
            }
            set
            {
                this.IsUserNotificationEnabledField = value;
                // Assigning false still sets the flag, so an explicit false is written rather than
                // omitted. Only a flag that was never set, or was reset, leaves the element out.
                this.IsUserNotificationEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// XmlSerializer's presence switch for is-user-notification-enabled. It is not serialized
        /// itself because of XmlIgnore.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool IsUserNotificationEnabledSpecified
        {
            get
            {
                return this.IsUserNotificationEnabledFieldField;
            }
            set
            {
                this.IsUserNotificationEnabledFieldField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("polling-interval")]
        public global::System.Nullable<int> PollingInterval
        {
            get
            {
                return this.PollingIntervalField;
            }
            set
            {
                this.PollingIntervalField = value;
                // PollingInterval = 0 is written as 0, because the flag, not the value, decides
                // presence.
                this.PollingIntervalSpecified = true;
            }
        }
        
        /// <summary>
        /// Set to false to drop polling-interval while keeping the stored number.
        /// </summary>
        [System.Xml.Serialization.XmlIgnoreAttribute()]
        public bool PollingIntervalSpecified
        {
            get
            {
                return this.PollingIntervalFieldField;
            }
            set
            {
                this.PollingIntervalFieldField = value;
            }
        }
        
        /// <summary>
        /// Unit text for the threshold strings, stored and written exactly as given.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("threshold-units")]
        public string ThresholdUnits
        {
            get
            {
                return this.ThresholdUnitsField;
            }
            set
            {
                this.ThresholdUnitsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("warning-threshold")]
        public string WarningThreshold
        {
            get
            {
                return this.WarningThresholdField;
            }
            set
            {
                this.WarningThresholdField = value;
            }
        }
    }
}
