using System.Xml.Serialization;

namespace GaldaLor.Filer.Snaplock {
    [XmlRoot("log-file-info")]
    public partial class LogFileInfo : NaSerializable {
        private string FileSizeField;
        private string FormattedRetentionDateField;
        private string LogBasenameField;
        private string LogCompletePathField;
        private SnaplockError SnaplockErrorField;
        /// <summary>
        /// The size arrives as text and stays a string. Nothing here parses it, so callers convert
        /// it themselves.
        /// </summary>
        [XmlElement("file-size")]
        public string FileSize {
            get {
                return FileSizeField;
            }
            set {
                FileSizeField = value;
            }
        }
        /// <summary>
        /// The date is kept as the formatted string from the reply, not as a DateTime.
        /// </summary>
        [XmlElement("formatted-retention-date")]
        public string FormattedRetentionDate {
            get {
                return FormattedRetentionDateField;
            }
            set {
                FormattedRetentionDateField = value;
            }
        }
        [XmlElement("log-basename")]
        public string LogBasename {
            get {
                return LogBasenameField;
            }
            set {
                LogBasenameField = value;
            }
        }
        [XmlElement("log-complete-path")]
        public string LogCompletePath {
            get {
                return LogCompletePathField;
            }
            set {
                LogCompletePathField = value;
            }
        }
        /// <summary>
        /// Nested error record. It stays null when the reply has no snaplock-error element.
        /// </summary>
        [XmlElement("snaplock-error")]
        public SnaplockError SnaplockError {
            get {
                return SnaplockErrorField;
            }
            set {
                SnaplockErrorField = value;
            }
        }
    }
}
