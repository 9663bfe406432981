/*
 * Request for aggr-get-root-name, with no parameters; its reply deserializes into
 * AggrGetRootNameResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("aggr-get-root-name")]
    public class AggrGetRootName : NaApi<AggrGetRootNameResult> {
    }
}
