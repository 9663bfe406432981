/*
 * Maps the aggr-check-attributes element to four optional values. Each value is kept in a private
 * field whose setter also raises a matching Specified flag, which XmlSerializer reads to decide
 * whether to write that element.
 */
namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("aggr-check-attributes")]
    public class AggrCheckAttributes : NaSerializable {
        private decimal? addedSpaceField;

        [XmlElement("added-space")]
        public decimal? AddedSpace {
            get { return addedSpaceField; }
            // Any assignment, null included, sets AddedSpaceSpecified, so the serializer writes
            // added-space once a value has been set; only resetting the flag by hand leaves the
            // element out.
            set {
                addedSpaceField = value;
                AddedSpaceSpecified = true;
            }
        }

        /// <summary>
        /// XmlSerializer pairs this field with AddedSpace by name (property name plus Specified);
        /// when reading, the setter above already raises it whenever added-space is present.
        /// </summary>
        [XmlIgnore()]
        public bool AddedSpaceSpecified;

        private long? checkLastErrnoField;

        [XmlElement("check-last-errno")]
        public long? CheckLastErrno {
            get { return checkLastErrnoField; }
            set {
                checkLastErrnoField = value;
                CheckLastErrnoSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool CheckLastErrnoSpecified;

        private decimal? cookieField;

        [XmlElement("cookie")]
        public decimal? Cookie {
            get { return cookieField; }
            set {
                cookieField = value;
                CookieSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool CookieSpecified;

        private bool? isSpaceEstimateCompleteField;

        [XmlElement("is-space-estimate-complete")]
        public bool? IsSpaceEstimateComplete {
            get { return isSpaceEstimateCompleteField; }
            set {
                isSpaceEstimateCompleteField = value;
                IsSpaceEstimateCompleteSpecified = true;
            }
        }

        [XmlIgnore()]
        public bool IsSpaceEstimateCompleteSpecified;
    }
}
