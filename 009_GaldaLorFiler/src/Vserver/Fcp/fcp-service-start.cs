using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
	[XmlRoot("fcp-service-start")]
    public partial class FcpServiceStart: NaApi<FcpServiceStartResult> {
    }

	[XmlRoot("results")]
    public partial class FcpServiceStartResult : ApiResult {
    }
}
