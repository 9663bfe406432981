/*
 * Maps the empty reply to the alias clear request from a results element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.TapeMcInfo
{
    [XmlRoot("results")]
    public class TapeMcInfoAliasClearResult : ApiResult
    {
    }
}
