/*
 * Empty reply to the fpolicy server disconnect request.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("results")]
    public class FpolicyServerDisconnectResult : ApiResult
    {
    }
}
