/*
 * Empty reply type for cifs-privilege-add-privilege, adding nothing to ApiResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("results")]
	public class CifsPrivilegeAddPrivilegeResult : ApiResult
	{
	}
}
