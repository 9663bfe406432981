/*
 * Holds one ems-mail-history-info record for XmlSerializer, using plain pass-through properties.
 * Only drops-since-previous-time has a Specified flag. The int times and the decimal sequence
 * number are always written, and the address list maps to a nested element array.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ems {

    [XmlRoot("ems-mail-history-info")]
    public partial class EmsMailHistoryInfo : NaSerializable {
        private long? DropsSincePreviousTimeField;
        /// <summary>
        /// The DropsSincePreviousTime setter sets this flag on any assignment; while it is false,
        /// the element is not written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DropsSincePreviousTimeSpecified;
        private string[] MailAddressField;
        private string MessageField;
        private string MessageNameField;
        private string NodeField;
        /// <summary>
        /// PreviousTime, Time and SeqNum are value types with no Specified flag, so they are
        /// serialized even when never set, as 0. seq-num is a decimal, so large integer text within
        /// decimal range parses without rounding.
        /// </summary>
        private int PreviousTimeField;
        private decimal SeqNumField;
        private int TimeField;

        [XmlElement("drops-since-previous-time")]
        public long? DropsSincePreviousTime {
            get {
                return this.DropsSincePreviousTimeField;
            }
            set {
                this.DropsSincePreviousTimeField = value;
                this.DropsSincePreviousTimeSpecified = true;
            }
        }

        /// <summary>
        /// Wrapper and item share the name mail-address. Two entries therefore serialize as an
        /// outer mail-address element holding two inner mail-address elements. A null array writes
        /// nothing, and an empty one writes an empty wrapper.
        /// </summary>
        [XmlArray("mail-address")]
        [XmlArrayItem("mail-address")]
        public string[] MailAddress {
            get {
                return this.MailAddressField;
            }
            set {
                this.MailAddressField = value;
            }
        }

        [XmlElement("message")]
        public string Message {
            get {
                return this.MessageField;
            }
            set {
                this.MessageField = value;
            }
        }

        [XmlElement("message-name")]
        public string MessageName {
            get {
                return this.MessageNameField;
            }
            set {
                this.MessageNameField = value;
            }
        }

        [XmlElement("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }

        [XmlElement("previous-time")]
        public int PreviousTime {
            get {
                return this.PreviousTimeField;
            }
            set {
                this.PreviousTimeField = value;
            }
        }

        [XmlElement("seq-num")]
        public decimal SeqNum {
            get {
                return this.SeqNumField;
            }
            set {
                this.SeqNumField = value;
            }
        }

        [XmlElement("time")]
        public int Time {
            get {
                return this.TimeField;
            }
            set {
                this.TimeField = value;
            }
        }
    }
}
