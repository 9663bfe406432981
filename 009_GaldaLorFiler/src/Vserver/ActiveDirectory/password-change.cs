using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.ActiveDirectory
{
	[XmlRoot("active-directory-account-password-change")]
    public partial class ActiveDirectoryAccountPasswordChange: NaApi<ActiveDirectoryAccountPasswordChangeResult> {
    }

	[XmlRoot("results")]
    public partial class ActiveDirectoryAccountPasswordChangeResult : ApiResult {
    }
}
