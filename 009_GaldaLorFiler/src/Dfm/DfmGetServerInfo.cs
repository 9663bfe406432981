/*
 * Parameterless request sent as a bare dfm-get-server-info element and answered by
 * DfmGetServerInfoResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Dfm
{
    [XmlRoot("dfm-get-server-info")]
    public class DfmGetServerInfo : NaApi<DfmGetServerInfoResult>
    {
    }
}
