/*
 * Request and empty result types for the aggr-scrub-stop call; the request carries a single
 * aggregate element.
 */
using System.Xml.Serialization;
using System;

namespace GaldaLor.Filer.Aggr
{
    [XmlRoot("aggr-scrub-stop")]
    public class AggrScrubStop : NaApi<AggrScrubStopResult>
    {
        [XmlElement("aggregate")]
        public String Aggregate { get; set; }

    }

    [XmlRoot("results")]
    public class AggrScrubStopResult : ApiResult
    {
    }

}
