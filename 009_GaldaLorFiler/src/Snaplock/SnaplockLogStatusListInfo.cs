/*
 * Pairs a request for log status with its reply for XmlSerializer. The request class derives from
 * NaApi with the result type as its argument, and sends a log basename and a log volume. The reply
 * is read from a results root and holds a count, an array of per-file details and a volume name.
 * None of these properties has a Specified flag.
 */
namespace GaldaLor.Filer.Snaplock {
    using System = global::System;
    using global::System.Xml.Serialization;
    using System;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snaplock-log-status-list-info")]
    public partial class SnaplockLogStatusListInfo : NaApi<SnaplockLogStatusListInfoResult> {
        private string LogBasenameField;
        /// <summary>
        /// The request's LogVolume is a field separate from the one in the result class, and no
        /// value is copied between them.
        /// </summary>
        private string LogVolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("log-basename")]
        public string LogBasename {
            get {
                return this.LogBasenameField;
            }
            set {
                this.LogBasenameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("log-volume")]
        public string LogVolume {
            get {
                return this.LogVolumeField;
            }
            set {
                this.LogVolumeField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class SnaplockLogStatusListInfoResult : ApiResult {
        /// <summary>
        /// The count is read as sent. Nothing checks it against the length of LogFileDetails.
        /// </summary>
        private global::System.Nullable<long> LogFileCountField;
        private LogFileInfo[] LogFileDetailsField;
        private string LogVolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("log-file-count")]
        public System.Nullable<long> LogFileCount {
            get {
                return this.LogFileCountField;
            }
            set {
                this.LogFileCountField = value;
            }
        }
        
        /// <summary>
        /// The reply wraps the items in a log-file-details element, with each item in a
        /// log-file-info child. The array stays null if the wrapper is absent and is empty if the
        /// wrapper has no children.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("log-file-details")]
        [System.Xml.Serialization.XmlArrayItemAttribute("log-file-info")]
        public LogFileInfo[] LogFileDetails {
            get {
                return this.LogFileDetailsField;
            }
            set {
                this.LogFileDetailsField = value;
            }
        }
        
        /// <summary>
        /// This holds whatever log-volume the reply contains. It may differ from the value sent in
        /// the request.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("log-volume")]
        public string LogVolume {
            get {
                return this.LogVolumeField;
            }
            set {
                this.LogVolumeField = value;
            }
        }
    }
}
