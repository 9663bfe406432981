using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Quota {
    /// <summary>
    /// Wrapper class for the API quota-delete-entry
    /// </summary>
    [XmlRoot("quota-delete-entry")]
    public class QuotaDeleteEntry : NaApi<QuotaDeleteEntryResult> {
        /// <summary>
        /// Same five string keys as quota-get-entry. Each one is omitted from the request when
        /// null, and the result class adds no members.
        /// </summary>
        [XmlElement("policy")]
        public string Policy {
            get;
            set;
        }

        [XmlElement("qtree")]
        public string Qtree {
            get;
            set;
        }

        [XmlElement("quota-target")]
        public string QuotaTarget {
            get;
            set;
        }

        [XmlElement("quota-type")]
        public string QuotaType {
            get;
            set;
        }

        [XmlElement("volume")]
        public string Volume {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API quota-delete-entry
    /// </summary>
    [XmlRoot("results")]
    public class QuotaDeleteEntryResult : ApiResult {
    }
}
