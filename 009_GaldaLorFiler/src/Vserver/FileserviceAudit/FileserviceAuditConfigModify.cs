/*
 * Modify request rooted at fileservice-audit-config-modify that carries audit settings as optional
 * elements: scalar strings, two nullable values gated by Specified flags, five integer arrays
 * forming a rotation schedule, and a string array of events. Null strings and null arrays are left
 * out of the XML. AuditGuarantee and RotateLimit are written only after their setters run, while
 * RotateSize is written every time. The request pairs with FileserviceAuditConfigModifyResult,
 * which has no members of its own.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileserviceAudit
{
    [XmlRoot("fileservice-audit-config-modify")] 
    public partial class FileserviceAuditConfigModify : NaApi<FileserviceAuditConfigModifyResult>
    { 
        private bool? AuditGuaranteeField;
        /// <summary>
        /// XmlSerializer checks this public flag before writing audit-guarantee. It starts false,
        /// so the element is omitted until AuditGuarantee is assigned.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AuditGuaranteeSpecified;
        private string DestinationField;
        private string[] EventsField;
        private string FormatField;
        private long? RotateLimitField;
        /// <summary>
        /// Same gate for rotate-limit: false by default, and set true only by the RotateLimit
        /// setter.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RotateLimitSpecified;
        private int[] RotateScheduleDayField;
        private int[] RotateScheduleDayofweekField;
        private int[] RotateScheduleHourField;
        private int[] RotateScheduleMinuteField;
        private int[] RotateScheduleMonthField;
        /// <summary>
        /// Plain decimal with no Specified flag, so rotate-size is written in every request, as 0
        /// when the caller never sets it.
        /// </summary>
        private decimal RotateSizeField;
        #region AuditGuarantee
        [XmlElementAttribute("audit-guarantee")] 
        public bool? AuditGuarantee 
        {
            get
            {
                return this.AuditGuaranteeField;
            }
            set
            {
                this.AuditGuaranteeField = value;
                // Any assignment, null included, marks the value as specified. Reset
                // AuditGuaranteeSpecified to false to stop sending the element.
                this.AuditGuaranteeSpecified = true;
            }
        }
        #endregion

        #region Destination
        [XmlElementAttribute("destination")] 
        public string Destination 
        {
            get
            {
                return this.DestinationField;
            }
            set
            {
                this.DestinationField = value;
            }
        }
        #endregion

        #region Events
        /// <summary>
        /// Serialized as an events wrapper holding one audit-events element per string. A null
        /// array omits the wrapper, while an empty array writes the wrapper with no children.
        /// </summary>
        [XmlArrayAttribute("events")] 
        [XmlArrayItemAttribute("audit-events")] 
        public string[] Events 
        {
            get
            {
                return this.EventsField;
            }
            set
            {
                this.EventsField = value;
            }
        }
        #endregion

        #region Format
        [XmlElementAttribute("format")] 
        public string Format 
        {
            get
            {
                return this.FormatField;
            }
            set
            {
                this.FormatField = value;
            }
        }
        #endregion

        #region RotateLimit
        [XmlElementAttribute("rotate-limit")] 
        public long? RotateLimit 
        {
            get
            {
                return this.RotateLimitField;
            }
            set
            {
                this.RotateLimitField = value;
                // Assigning RotateLimit raises the flag, so rotate-limit is marked for writing
                // even when the assigned value is null.
                this.RotateLimitSpecified = true;
            }
        }
        #endregion

        #region RotateScheduleDay
        /// <summary>
        /// Each schedule array becomes its own wrapper with one child per int. For example, { 1, 15
        /// } writes two cron-day-of-month children under rotate-schedule-day.
        /// </summary>
        [XmlArrayAttribute("rotate-schedule-day")] 
        [XmlArrayItemAttribute("cron-day-of-month")] 
        public int[] RotateScheduleDay 
        {
            get
            {
                return this.RotateScheduleDayField;
            }
            set
            {
                this.RotateScheduleDayField = value;
            }
        }
        #endregion

        #region RotateScheduleDayofweek
        [XmlArrayAttribute("rotate-schedule-dayofweek")] 
        [XmlArrayItemAttribute("cron-day-of-week")] 
        public int[] RotateScheduleDayofweek 
        {
            get
            {
                return this.RotateScheduleDayofweekField;
            }
            set
            {
                this.RotateScheduleDayofweekField = value;
            }
        }
        #endregion

        #region RotateScheduleHour
        [XmlArrayAttribute("rotate-schedule-hour")] 
        [XmlArrayItemAttribute("cron-hour")] 
        public int[] RotateScheduleHour 
        {
            get
            {
                return this.RotateScheduleHourField;
            }
            set
            {
                this.RotateScheduleHourField = value;
            }
        }
        #endregion

        #region RotateScheduleMinute
        [XmlArrayAttribute("rotate-schedule-minute")] 
        [XmlArrayItemAttribute("cron-minute")] 
        public int[] RotateScheduleMinute 
        {
            get
            {
                return this.RotateScheduleMinuteField;
            }
            set
            {
                this.RotateScheduleMinuteField = value;
            }
        }
        #endregion

        #region RotateScheduleMonth
        /// <summary>
        /// The rotate-schedule-month items are written as cron-month elements in array order.
        /// </summary>
        [XmlArrayAttribute("rotate-schedule-month")] 
        [XmlArrayItemAttribute("cron-month")] 
        public int[] RotateScheduleMonth 
        {
            get
            {
                return this.RotateScheduleMonthField;
            }
            set
            {
                this.RotateScheduleMonthField = value;
            }
        }
        #endregion

        #region RotateSize
        [XmlElementAttribute("rotate-size")] 
        public decimal RotateSize 
        {
            get
            {
                return this.RotateSizeField;
            }
            set
            {
                this.RotateSizeField = value;
            }
        }
        #endregion
    }
}
