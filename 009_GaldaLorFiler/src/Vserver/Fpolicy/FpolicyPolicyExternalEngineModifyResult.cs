/*
 * Empty reply to the external engine modify request.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("results")]
    public class FpolicyPolicyExternalEngineModifyResult : ApiResult
    {
    }
}
