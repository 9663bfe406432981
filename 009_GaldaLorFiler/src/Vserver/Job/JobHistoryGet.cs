using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Job {
    /// <summary>
    /// <p>Get a specific job history entry.</p>
    /// </summary>
    [XmlRoot("job-history-get")]
    public class JobHistoryGet : NaApi<JobHistoryGetResult> {
        /// <summary>
        /// Same JobHistoryInfo type as the result's attributes, used here as a template of the
        /// fields wanted back.
        /// </summary>
        [XmlElement("desired-attributes")]
        public JobHistoryInfo DesiredAttributes {
            get;
            set;
        }

        [XmlElement("job-node")]
        public string JobNode {
            get;
            set;
        }

        /// <summary>
        /// Decimal keeps large log ids exact, and no Specified flag is tied to this nullable.
        /// </summary>
        [XmlElement("log-id")]
        public Nullable<decimal> LogId {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API job-history-get
    /// </summary>
    [XmlRoot("results")]
    public class JobHistoryGetResult : ApiResult {
        [XmlElement("attributes")]
        public JobHistoryInfo Attributes {
            get;
            set;
        }

    }
}
