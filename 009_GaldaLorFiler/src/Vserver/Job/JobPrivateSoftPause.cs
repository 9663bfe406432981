using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Job {
    /// <summary>
    /// Wrapper class for the API job-private-soft-pause
    /// </summary>
    [XmlRoot("job-private-soft-pause")]
    public class JobPrivateSoftPause : NaApi<JobPrivateSoftPauseResult> {
        /// <summary>
        /// Decimal keeps large job ids exact. This nullable has no Specified flag raised by its
        /// setter.
        /// </summary>
        [XmlElement("job-id")]
        public Nullable<decimal> JobId {
            get;
            set;
        }

        [XmlElement("job-node")]
        public string JobNode {
            get;
            set;
        }

    }

    /// <summary>
    /// Wrapper class for the result of the API
    /// job-private-soft-pause
    /// </summary>
    [XmlRoot("results")]
    public class JobPrivateSoftPauseResult : ApiResult {
    }
}
