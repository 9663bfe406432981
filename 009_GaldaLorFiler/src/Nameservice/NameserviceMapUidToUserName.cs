using System.Xml.Serialization;

namespace GaldaLor.Filer.Nameservice {
    [XmlRoot("nameservice-map-uid-to-user-name")]
    public partial class NameserviceMapUidToUserName : NaApi<NameserviceMapUidToUserNameResult> {
        private long? UidField;
        /// <summary>
        /// A long covers every unsigned 32-bit uid, up to 4294967295.
        /// </summary>
        [XmlElement("uid")]
        public long? Uid {
            get {
                return UidField;
            }
            set {
                UidField = value;
            }
        }
    }

    [XmlRoot("results")]
    public partial class NameserviceMapUidToUserNameResult : ApiResult {
        private string UserField;
        /// <summary>
        /// Null when the reply carries no user element.
        /// </summary>
        [XmlElement("user")]
        public string User {
            get {
                return UserField;
            }
            set {
                UserField = value;
            }
        }
    }
}
