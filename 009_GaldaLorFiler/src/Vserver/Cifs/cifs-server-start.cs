using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("cifs-server-start")]
    public partial class CifsServerStart: NaApi<CifsServerStartResult> {
    }

	[XmlRoot("results")]
    public partial class CifsServerStartResult : ApiResult {
    }
}
