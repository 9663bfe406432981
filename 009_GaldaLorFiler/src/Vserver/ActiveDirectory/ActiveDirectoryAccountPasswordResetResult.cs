/*
 * Empty reply type for active-directory-account-password-reset, adding nothing to ApiResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
	[XmlRoot("results")]
	public class ActiveDirectoryAccountPasswordResetResult : ApiResult
	{
	}
}
