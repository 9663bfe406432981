/*
 * Groups the check, start and status parts into one aggr-64bit-upgrade-info element. The three
 * children are plain reference properties with no Specified flags, so XmlSerializer writes each
 * child element only when its property is non-null, and leaves the property null when the element
 * is missing on read.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("aggr-64bit-upgrade-info")]
    public partial class Aggr64bitUpgradeInfo : NaSerializable {
        private Aggr64bitUpgradeCheckInfo CheckField;
        private Aggr64bitUpgradeStartInfo StartField;
        private Aggr64bitUpgradeStatusInfo StatusField;
        [XmlElement("check")]
        public Aggr64bitUpgradeCheckInfo Check {
            get {
                return this.CheckField;
            }
            set {
                this.CheckField = value;
            }
        }

        [XmlElement("start")]
        public Aggr64bitUpgradeStartInfo Start {
            get {
                return this.StartField;
            }
            set {
                this.StartField = value;
            }
        }

        [XmlElement("status")]
        public Aggr64bitUpgradeStatusInfo Status {
            get {
                return this.StatusField;
            }
            set {
                this.StatusField = value;
            }
        }
    }
}
