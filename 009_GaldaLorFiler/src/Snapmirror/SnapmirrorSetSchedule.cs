/*
 * Builds a schedule request from several groups of fields. The timing fields, minutes, hours,
 * days-of-week and days-of-month, are plain strings, alongside source and destination locations, a
 * connection mode, a restart setting and three optional transfer settings. Those three,
 * IsCompressed, MaxTransferRate and TcpWindowSize, follow XmlSerializer's Specified convention:
 * their setters raise a flag, and an element is written only while its flag is true. An unassigned
 * setting therefore stays out of the request. The other members have no flag and are left out only
 * when null.
 */
namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-set-schedule")]
    public partial class SnapmirrorSetSchedule : NaApi<SnapmirrorSetScheduleResult> {
        /// <summary>
        /// Ignored as XML content; the serializer consults it to decide whether is-compressed is
        /// written, and finds it by the name IsCompressed plus Specified, so renaming either side
        /// breaks the pairing.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompressedSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpWindowSizeSpecified;
        
        private string connectionModeField;
        
        /// <summary>
        /// Schedule fields go out as text, so whatever list or range syntax they hold passes
        /// through unchecked.
        /// </summary>
        private string daysOfMonthField;
        
        private string daysOfWeekField;
        
        private string destinationLocationField;
        
        private string hoursField;
        
        private bool? isCompressedField;
        
        /// <summary>
        /// No unit or range is enforced here; zero or a negative value is sent as given.
        /// </summary>
        private long? maxTransferRateField;
        
        private string minutesField;
        
        /// <summary>
        /// Kept as a string rather than a flag, so any value the caller supplies is sent verbatim.
        /// </summary>
        private string restartField;
        
        private string sourceLocationField;

        private long? tcpWindowSizeField;

        [System.Xml.Serialization.XmlElementAttribute("connection-mode")]
        public string ConnectionMode {
            get {
                return this.connectionModeField;
            }
            set {
                this.connectionModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("days-of-month")]
        public string DaysOfMonth {
            get {
                return this.daysOfMonthField;
            }
            set {
                this.daysOfMonthField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("days-of-week")]
        public string DaysOfWeek {
            get {
                return this.daysOfWeekField;
            }
            set {
                this.daysOfWeekField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.destinationLocationField;
            }
            set {
                this.destinationLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("hours")]
        public string Hours {
            get {
                return this.hoursField;
            }
            set {
                this.hoursField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-compressed")]
        public bool? IsCompressed {
            get {
                return this.isCompressedField;
            }
            set {
                this.isCompressedField = value;
                // Assignment raises the flag even for null, so setting the property back to null
                // doesn't drop the element; clear IsCompressedSpecified as well to remove it.
                IsCompressedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
        public long? MaxTransferRate {
            get {
                return this.maxTransferRateField;
            }
            set {
                this.maxTransferRateField = value;
                // An assignment of any value, zero included, makes max-transfer-rate part of the
                // request.
                MaxTransferRateSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("minutes")]
        public string Minutes {
            get {
                return this.minutesField;
            }
            set {
                this.minutesField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("restart")]
        public string Restart {
            get {
                return this.restartField;
            }
            set {
                this.restartField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.sourceLocationField;
            }
            set {
                this.sourceLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tcp-window-size")]
        public long? TcpWindowSize {
            get {
                return this.tcpWindowSizeField;
            }
            set {
                this.tcpWindowSizeField = value;
                // Same rule as the other flagged setters: once assigned, tcp-window-size is
                // written until its flag is reset.
                TcpWindowSizeSpecified = true;
            }
        }
    }
    /// <summary>
    /// Declares no members, so only what ApiResult maps is read.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorSetScheduleResult : ApiResult {
    }
}
