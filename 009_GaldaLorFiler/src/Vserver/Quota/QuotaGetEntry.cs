/*
 * Defines the quota-get-entry request, whose five string elements are sent as given, and its
 * result. The result class holds limit and threshold values as unparsed strings, plus a nested
 * QuotaError and one flagged nullable bool. The XmlRoot results attribute on the result class
 * names the element it is deserialized from.
 */
using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Quota {
    /// <summary>
    /// Wrapper class for the API quota-get-entry
    /// </summary>
    [XmlRoot("quota-get-entry")]
    public class QuotaGetEntry : NaApi<QuotaGetEntryResult> {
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
    /// Wrapper class for the result of the API quota-get-entry
    /// </summary>
    [XmlRoot("results")]
    public partial class QuotaGetEntryResult : ApiResult {
        /// <summary>
        /// Backing field for PerformUserMapping. The paired public flag is set by the setter, which
        /// the serializer also runs when it reads the element.
        /// </summary>
        private Nullable<bool> PerformUserMappingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
        /// <summary>
        /// Limits stay as raw strings, so comparing DiskLimit with SoftDiskLimit requires the
        /// caller to parse them first.
        /// </summary>
        [XmlElement("disk-limit")]
        public string DiskLimit {
            get;
            set;
        }

        [XmlElement("file-limit")]
        public string FileLimit {
            get;
            set;
        }

        [XmlElement("perform-user-mapping")]
        public Nullable<bool> PerformUserMapping {
            get {
                return PerformUserMappingField;
            }
            set {
                PerformUserMappingField = value;
                PerformUserMappingSpecified = true;
            }
        }

        /// <summary>
        /// Null unless the response contains a quota-error element.
        /// </summary>
        [XmlElement("quota-error")]
        public QuotaError QuotaError {
            get;
            set;
        }

        [XmlElement("soft-disk-limit")]
        public string SoftDiskLimit {
            get;
            set;
        }

        [XmlElement("soft-file-limit")]
        public string SoftFileLimit {
            get;
            set;
        }

        [XmlElement("threshold")]
        public string Threshold {
            get;
            set;
        }

    }
}
