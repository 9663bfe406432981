using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota {
    [XmlRoot("error")]
    public partial class Error : NaSerializable {
        private long? ErrnoField;
        private string ReasonField;
        private string StatusField;
        /// <summary>
        /// The numeric code is a long?, and reason and status are free text. Each is null when its
        /// element is absent.
        /// </summary>
        [XmlElement("errno")]
        public long? Errno {
            get {
                return ErrnoField;
            }
            set {
                ErrnoField = value;
            }
        }
        [XmlElement("reason")]
        public string Reason {
            get {
                return ReasonField;
            }
            set {
                ReasonField = value;
            }
        }
        [XmlElement("status")]
        public string Status {
            get {
                return StatusField;
            }
            set {
                StatusField = value;
            }
        }
    }
}
