/*
 * Declares two request/reply pairs that XmlSerializer maps to XML. ClusterLogForwardCreate and
 * ClusterContactModify each derive from NaApi, with their own result class as the type argument.
 * Each request property maps to a child element of the root named in XmlRoot, and each reply is
 * read from a root element named results.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

using NaServer = GaldaLor.NaServer;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cluster {
    [XmlRoot("cluster-log-forward-create")]
    public class ClusterLogForwardCreate : global::GaldaLor.NaApi<ClusterLogForwardCreateResult> {
        [XmlElement("destination")]
        public string Destination { get; set; }

        [XmlElement("facility")]
        public string Facility { get; set; }

        [XmlElement("force")]
        public bool? Force { get; set; }

            /// <summary>
            /// XmlSerializer treats a bool member named after another member plus Specified as the
            /// switch for writing that member. This one is true exactly when Force holds a value,
            /// so a null Force leaves the force element out. Assigning false clears Force, while
            /// assigning true changes nothing.
            /// </summary>
            public bool ForceSpecified {
                get { return Force != null; }
                set { if(!value) Force = null; }
            }

        [XmlElement("port")]
        public int? Port { get; set; }

            /// <summary>
            /// Follows the ForceSpecified rule, so a null Port keeps the port element out of the
            /// request.
            /// </summary>
            public bool PortSpecified {
                get { return Port != null; }
                set { if(!value) Port = null; }
            }

        [XmlElement("return-record")]
        public bool? ReturnRecord { get; set; }

            public bool ReturnRecordSpecified {
                get { return ReturnRecord != null; }
                set { if(!value) ReturnRecord = null; }
            }
    }

    [XmlRoot("results")]
    public class ClusterLogForwardCreateResult : ApiResult {
        /// <summary>
        /// Stays null when the reply carries no result element.
        /// </summary>
        [XmlElement("result")]
        public ClusterLogForwardInfo Result { get; set; }
    }

    /// <summary>
    /// All fourteen properties are strings and none has a Specified flag, so any left null are
    /// simply omitted from the request.
    /// </summary>
    [XmlRoot("cluster-contact-modify")]
    public class ClusterContactModify : global::GaldaLor.NaApi<ClusterContactModifyResult> {
        [XmlElement("address")]
        public string Address { get; set; }

        [XmlElement("business-name")]
        public string BusinessName { get; set; }

        [XmlElement("city")]
        public string City { get; set; }

        [XmlElement("country")]
        public string Country { get; set; }

        [XmlElement("primary-alt-phone")]
        public string PrimaryAltPhone { get; set; }

        [XmlElement("primary-email")]
        public string PrimaryEmail { get; set; }

        [XmlElement("primary-name")]
        public string PrimaryName { get; set; }

        [XmlElement("primary-phone")]
        public string PrimaryPhone { get; set; }

        [XmlElement("secondary-alt-phone")]
        public string SecondaryAltPhone { get; set; }

        [XmlElement("secondary-email")]
        public string SecondaryEmail { get; set; }

        [XmlElement("secondary-name")]
        public string SecondaryName { get; set; }

        [XmlElement("secondary-phone")]
        public string SecondaryPhone { get; set; }

        [XmlElement("state")]
        public string State { get; set; }

        [XmlElement("zip-code")]
        public string ZipCode { get; set; }
    }

    /// <summary>
    /// Declares no members of its own, so anything read from this reply comes through what
    /// ApiResult defines.
    /// </summary>
    [XmlRoot("results")]
    public class ClusterContactModifyResult : ApiResult {
    }
}
