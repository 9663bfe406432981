/*
 * Maps the aggr-64bit-upgrade-check-info XML element to four optional values for XmlSerializer.
 * Each value is a nullable backing field paired with a public bool flag. The property setter
 * stores the value and raises the flag, and XmlSerializer's Specified naming convention reads that
 * flag to decide whether to write the element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("aggr-64bit-upgrade-check-info")]
    public partial class Aggr64bitUpgradeCheckInfo : NaSerializable {
        private decimal? AddedSpaceField;
        /// <summary>
        /// XmlIgnore keeps the flag itself out of the XML. It stays false until the AddedSpace
        /// setter runs, so a fresh instance writes no added-space element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AddedSpaceSpecified;
        private decimal? CookieField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CookieSpecified;
        private long? LastErrnoField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastErrnoSpecified;
        private bool? SpaceEstimateCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool SpaceEstimateCompleteSpecified;
        [XmlElement("added-space")]
        public decimal? AddedSpace {
            get {
                return this.AddedSpaceField;
            }
            set {
                this.AddedSpaceField = value;
                // The flag is raised even when value is null, so assigning null does not clear it;
                // clear the public flag directly to drop the element again.
                this.AddedSpaceSpecified = true;
            }
        }

        [XmlElement("cookie")]
        public decimal? Cookie {
            get {
                return this.CookieField;
            }
            set {
                this.CookieField = value;
                this.CookieSpecified = true;
            }
        }

        [XmlElement("last-errno")]
        public long? LastErrno {
            get {
                return this.LastErrnoField;
            }
            set {
                this.LastErrnoField = value;
                this.LastErrnoSpecified = true;
            }
        }

        [XmlElement("space-estimate-complete")]
        public bool? SpaceEstimateComplete {
            get {
                return this.SpaceEstimateCompleteField;
            }
            set {
                this.SpaceEstimateCompleteField = value;
                this.SpaceEstimateCompleteSpecified = true;
            }
        }
    }
}
