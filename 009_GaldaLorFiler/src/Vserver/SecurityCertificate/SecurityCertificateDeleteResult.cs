using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.SecurityCertificate;

namespace GaldaLor.Filer.Vserver.SecurityCertificate
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class SecurityCertificateDeleteResult : ApiResult
	{
	}
}
