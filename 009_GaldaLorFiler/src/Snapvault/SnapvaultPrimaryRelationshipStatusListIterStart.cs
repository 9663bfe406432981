using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapvault-primary-relationship-status-list-iter-start")]
	public partial class SnapvaultPrimaryRelationshipStatusListIterStart : NaApi <GaldaLor.Filer.Snapvault.SnapvaultPrimaryRelationshipStatusListIterStartResult >
	{
	}
}
