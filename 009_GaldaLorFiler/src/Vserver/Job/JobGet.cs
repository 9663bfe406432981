/*
 * Request for one job by numeric JobId, with an optional JobInfo sent as desired-attributes; the
 * reply's single Attributes member holds the returned JobInfo. JobId is a nullable Decimal without
 * a Specified flag.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.Job {
    [XmlRoot("job-get")]
    public class JobGet: NaApi<JobGetResult> {
        [XmlElement("desired-attributes")]
        public JobInfo DesiredAttributes { get; set; }

        [XmlElement("job-id")]
        public Nullable<Decimal> JobId { get; set; }
    }

    [XmlRoot("results")]
    public class JobGetResult: ApiResult {
        [XmlElement("attributes")]
        public JobInfo Attributes { get; set; }
    }
}
