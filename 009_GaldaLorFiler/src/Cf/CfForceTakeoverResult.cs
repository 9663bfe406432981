/*
 * Empty reply to cf-force-takeover, read from a results element.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cf {
    [XmlRoot("results")]
    public class CfForceTakeoverResult : ApiResult {
    }
}
