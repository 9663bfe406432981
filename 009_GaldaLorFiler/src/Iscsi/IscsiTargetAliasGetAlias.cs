using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Iscsi {
	/// <summary>
	/// Retrieve the iscsi target alias name, if assigned.
	/// </summary>
	[XmlRoot("iscsi-target-alias-get-alias")]
	public class IscsiTargetAliasGetAlias : NaApi<IscsiTargetAliasGetAliasResult> {
	
	}
}
