using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Quota;

namespace GaldaLor.Filer.Vserver.Quota
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class QuotaPolicyCopyResult : ApiResult
	{
	}
}
