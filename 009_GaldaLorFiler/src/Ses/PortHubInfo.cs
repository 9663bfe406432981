/*
 * One port-hub-info element with per-port counters and state: clock delta, disk bay, several error
 * and event counts, port id and state, and a utilization percentage. Only DiskBay and LipCount
 * have Specified markers; every other member is sent or skipped by its own value.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Ses
{
    [XmlRoot("port-hub-info")]
    public partial class PortHubInfo : NaSerializable
    {
        /// <summary>
        /// Signed nullable int, so negative deltas are representable; an absent element leaves
        /// null.
        /// </summary>
        private int? ClockDeltaField;
        private int? DiskBayField;
        /// <summary>
        /// XmlSerializer writes disk-bay only while this is true and sets it when reading the
        /// element; XmlIgnore keeps it out of the XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DiskBaySpecified;
        /// <summary>
        /// The counts use nullable long, so large counter values fit and an absent element stays
        /// null rather than zero.
        /// </summary>
        private long? InsertCountField;
        private long? InvalidCrcCountField;
        private long? InvalidWordCountField;
        private long? LipCountField;
        /// <summary>
        /// Marker for lip-count, so a count of 0 can be sent on purpose by setting LipCount, or
        /// held back by clearing this field.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LipCountSpecified;
        private long? LoopUpCountField;
        /// <summary>
        /// Port id and state stay raw strings; no set of state values is enforced here.
        /// </summary>
        private string PortIdField;
        private string PortStateField;
        private long? StallCountField;
        /// <summary>
        /// Stored as received; the class does not convert or scale it.
        /// </summary>
        private int? UtilizationPercentageField;
        [XmlElement("clock-delta")]
        public int? ClockDelta
        {
            get
            {
                return ClockDeltaField;
            }
            set
            {
                ClockDeltaField = value;
            }
        }

        [XmlElement("disk-bay")]
        public int? DiskBay
        {
            get
            {
                return DiskBayField;
            }
            set
            {
                DiskBayField = value;
                // Assigning DiskBay in code, even to null, sets the marker, so the element becomes
                // eligible for output.
                DiskBaySpecified = true;
            }
        }

        [XmlElement("insert-count")]
        public long? InsertCount
        {
            get
            {
                return InsertCountField;
            }
            set
            {
                InsertCountField = value;
            }
        }

        [XmlElement("invalid-crc-count")]
        public long? InvalidCrcCount
        {
            get
            {
                return InvalidCrcCountField;
            }
            set
            {
                InvalidCrcCountField = value;
            }
        }

        [XmlElement("invalid-word-count")]
        public long? InvalidWordCount
        {
            get
            {
                return InvalidWordCountField;
            }
            set
            {
                InvalidWordCountField = value;
            }
        }

        [XmlElement("lip-count")]
        public long? LipCount
        {
            get
            {
                return LipCountField;
            }
            set
            {
                LipCountField = value;
                LipCountSpecified = true;
            }
        }

        [XmlElement("loop-up-count")]
        public long? LoopUpCount
        {
            get
            {
                return LoopUpCountField;
            }
            set
            {
                LoopUpCountField = value;
            }
        }

        [XmlElement("port-id")]
        public string PortId
        {
            get
            {
                return PortIdField;
            }
            set
            {
                PortIdField = value;
            }
        }

        [XmlElement("port-state")]
        public string PortState
        {
            get
            {
                return PortStateField;
            }
            set
            {
                PortStateField = value;
            }
        }

        [XmlElement("stall-count")]
        public long? StallCount
        {
            get
            {
                return StallCountField;
            }
            set
            {
                StallCountField = value;
            }
        }

        [XmlElement("utilization-percentage")]
        public int? UtilizationPercentage
        {
            get
            {
                return UtilizationPercentageField;
            }
            set
            {
                UtilizationPercentageField = value;
            }
        }
    }
}
