/*
 * Response with no members of its own, read from root results.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    [XmlRoot("results")] 
    public class IscsiIsnsStopResult : ApiResult
    { 
    }
}
