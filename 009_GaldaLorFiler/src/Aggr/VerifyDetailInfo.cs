/*
 * Maps a verify-detail-info element with a name, a suspended flag and a completion percentage.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("verify-detail-info")]
    public partial class VerifyDetailInfo : NaSerializable {
        private bool? IsSuspendedField;
        private string NameField;
        /// <summary>
        /// PercentageComplete is the one member here paired with a Specified flag; IsSuspended and
        /// Name carry no flag.
        /// </summary>
        private int? PercentageCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentageCompleteSpecified;
        [XmlElement("is-suspended")]
        public bool? IsSuspended {
            get {
                return this.IsSuspendedField;
            }
            set {
                this.IsSuspendedField = value;
            }
        }

        [XmlElement("name")]
        public string Name {
            get {
                return this.NameField;
            }
            set {
                this.NameField = value;
            }
        }

        [XmlElement("percentage-complete")]
        public int? PercentageComplete {
            get {
                return this.PercentageCompleteField;
            }
            set {
                this.PercentageCompleteField = value;
                // Raising the flag in the setter is what makes XmlSerializer emit
                // percentage-complete; a new instance omits it.
                this.PercentageCompleteSpecified = true;
            }
        }
    }
}
