/*
 * Maps aggr-ownership-attributes: cluster and name strings sit beside three optional numeric IDs.
 * Each ID setter raises its own Specified flag, so the serializer writes only the IDs that were
 * assigned.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("aggr-ownership-attributes")]
    public class AggrOwnershipAttributes : NaSerializable {
        [XmlElement("cluster")]
        public string Cluster { get; set; }

        private long? drHomeIdField;

        [XmlElement("dr-home-id")]
        public long? DrHomeId {
            get { return drHomeIdField; }
            set {
                drHomeIdField = value;
                DrHomeIdSpecified = true;
            }
        }

        /// <summary>
        /// While false, dr-home-id is left out of the written XML; reading a dr-home-id element
        /// sets this flag through the DrHomeId setter.
        /// </summary>
        [XmlIgnore()]
        public bool DrHomeIdSpecified;

        [XmlElement("dr-home-name")]
        public string DrHomeName { get; set; }

        private long? homeIdField;

        [XmlElement("home-id")]
        public long? HomeId {
            get { return homeIdField; }
            set {
                homeIdField = value;
                HomeIdSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool HomeIdSpecified;

        /// <summary>
        /// The name strings need no flag: a null string is not written, and an absent element
        /// leaves it null on reading.
        /// </summary>
        [XmlElement("home-name")]
        public string HomeName { get; set; }

        private long? ownerIdField;

        [XmlElement("owner-id")]
        public long? OwnerId {
            get { return ownerIdField; }
            set {
                ownerIdField = value;
                OwnerIdSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool OwnerIdSpecified;

        [XmlElement("owner-name")]
        public string OwnerName { get; set; }
    }
}
