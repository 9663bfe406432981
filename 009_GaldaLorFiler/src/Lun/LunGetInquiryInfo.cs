using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun {
    [XmlRoot("lun-get-inquiry-info")]
    public partial class LunGetInquiryInfo : NaApi<LunGetInquiryInfoResult> {
        private string InitiatorGroupNameField;
        /// <summary>
        /// The only input is an initiator group name. The reply's three fields are plain strings.
        /// </summary>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName {
            get {
                return InitiatorGroupNameField;
            }
            set {
                InitiatorGroupNameField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class LunGetInquiryInfoResult : ApiResult {
        private string FirmwareRevisionField;
        private string ProductIdField;
        private string VendorIdField;
        /// <summary>
        /// Firmware revision, product id and vendor id come back as raw strings, with no trimming
        /// or parsing here.
        /// </summary>
        [XmlElement("firmware-revision")]
        public string FirmwareRevision {
            get {
                return FirmwareRevisionField;
            }
            set {
                FirmwareRevisionField = value;
            }
        }
        [XmlElement("product-id")]
        public string ProductId {
            get {
                return ProductIdField;
            }
            set {
                ProductIdField = value;
            }
        }
        [XmlElement("vendor-id")]
        public string VendorId {
            get {
                return VendorIdField;
            }
            set {
                VendorIdField = value;
            }
        }
    }
}
