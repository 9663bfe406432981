/*
 * Reply read from a results element, holding the aggregate's options as aggr-option-info entries
 * gathered under an options wrapper element.
 */
using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Aggr
{
    [XmlRoot(Namespace = "", IsNullable = false, ElementName = "results")]
    [Serializable]
    public class AggrOptionsListInfoResult : GaldaLor.ApiResult
    {
        [XmlArray("options")]
        [XmlArrayItem("aggr-option-info", IsNullable = false)]
        public GaldaLor.Filer.Cluster.Aggr.AggrOptionInfo[] Options { get; set; }
    }
}
