/*
 * Request that serializes as an aggr-options-list-info element naming one aggregate; the generic
 * argument ties it to AggrOptionsListInfoResult.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "aggr-options-list-info")]
    [Serializable]
    public class AggrOptionsListInfo :
        GaldaLor.NaApi<GaldaLor.Filer.Cluster.Aggr.AggrOptionsListInfoResult>
    {
        [XmlElement("aggregate")]
        public string Aggregate { get; set; }
    }
}
