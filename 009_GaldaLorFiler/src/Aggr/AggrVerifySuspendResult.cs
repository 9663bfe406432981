/*
 * Empty reply to aggr-verify-suspend: a results element with no fields of its own.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("results")]
    public class AggrVerifySuspendResult : ApiResult {
    }
}
