/*
 * Reply read from a results element, carrying scrub-detail-info entries inside a scrub-details
 * wrapper, typed with ScrubDetailInfo from the Volume namespace.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class AggrScrubListInfoResult : GaldaLor.ApiResult
    {
        [XmlArray("scrub-details")]
        [XmlArrayItem("scrub-detail-info", IsNullable = false)]
        public GaldaLor.Filer.Cluster.Volume.ScrubDetailInfo[] ScrubDetails { get; set; }
    }
}
