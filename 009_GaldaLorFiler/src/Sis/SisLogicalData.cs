using System.Xml.Serialization;

namespace GaldaLor.Filer.Sis {
    [XmlRoot("sis-logical-data")]
    public partial class SisLogicalData : NaSerializable {
        private decimal? LogicalDataLimitField;
        private decimal? LogicalDataSizeField;
        /// <summary>
        /// Both values are decimal, which holds whole numbers beyond long's limit of about 9.2e18.
        /// Null means the element was absent.
        /// </summary>
        [XmlElement("logical-data-limit")]
        public decimal? LogicalDataLimit {
            get {
                return LogicalDataLimitField;
            }
            set {
                LogicalDataLimitField = value;
            }
        }
        [XmlElement("logical-data-size")]
        public decimal? LogicalDataSize {
            get {
                return LogicalDataSizeField;
            }
            set {
                LogicalDataSizeField = value;
            }
        }
    }
}
