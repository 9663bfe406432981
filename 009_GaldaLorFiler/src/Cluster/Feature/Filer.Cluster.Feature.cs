/*
 * Maps a usage-summary-info element describing one feature's use: its name, owner, serial number,
 * last-used time and four week counters. The counters are nullable with Specified flags, so each
 * is written only when set and reads as null when missing.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Feature {
    [XmlRoot("usage-summary-info")]
    public class UsageSummaryInfo : NaSerializable {
        [XmlElement("feature-name")]
        public string FeatureName { get; set; }

        /// <summary>
        /// A plain int with no Specified flag, so it is always written, and a missing
        /// last-used-time element reads as 0.
        /// </summary>
        [XmlElement("last-used-time")]
        public int LastUsedTime { get; set; }

        [XmlElement("owner")]
        public string Owner { get; set; }

        [XmlElement("serial-number")]
        public string SerialNumber { get; set; }

        [XmlElement("weeks-configured")]
        public int? WeeksConfigured { get; set; }

            /// <summary>
            /// True exactly when WeeksConfigured has a value. Assigning false clears it and
            /// assigning true has no effect. WeeksInUse, WeeksNotAvailable and WeeksNotUsed follow
            /// the same rule.
            /// </summary>
            public bool WeeksConfiguredSpecified {
                get { return WeeksConfigured != null; }
                set { if(!value) WeeksConfigured = null; }
            }

        [XmlElement("weeks-in-use")]
        public int? WeeksInUse { get; set; }

            public bool WeeksInUseSpecified {
                get { return WeeksInUse != null; }
                set { if(!value) WeeksInUse = null; }
            }

        [XmlElement("weeks-not-available")]
        public int? WeeksNotAvailable { get; set; }

            public bool WeeksNotAvailableSpecified {
                get { return WeeksNotAvailable != null; }
                set { if(!value) WeeksNotAvailable = null; }
            }

        [XmlElement("weeks-not-used")]
        public int? WeeksNotUsed { get; set; }

            public bool WeeksNotUsedSpecified {
                get { return WeeksNotUsed != null; }
                set { if(!value) WeeksNotUsed = null; }
            }
    }
}
