using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Iscsi
{
	///<summary>
	/// Clears the target alias name for the iSCSI service. The alias name
	/// is intended to provide a name for the target that can be more
	/// meaningful to iSCSI administrators than an iSCSI node name.
	///
	/// <br>
	///
	///<p>This API supports the following rules:
	///</p>
	///<p>
    ///<ul>
    ///  <li>
    /// Available in contexts ::vserver
    ///  </li><br>
    ///</ul>
    ///</p>
    ///<p>If all of the above restrictions aren't met, the client will see the
    ///error condition EAPIPRIVILEGE.
    ///</p>
	///</summary>
	///
	///<jira>BURT915860</jira>
	///
	[XmlRoot("iscsi-target-alias-clear-alias")]
	public class IscsiTargetAliasClearAlias : GaldaLor.NaApi<IscsiTargetAliasClearAliasResult>
	{
		#region properties
		#endregion properties
	}

	/// <summary>
	/// Neither the request nor the result declares an element. The request root alone selects the
	/// action, and a successful reply carries nothing to read.
	/// </summary>
	[XmlRoot("results")]
	public class IscsiTargetAliasClearAliasResult: ApiResult
	{
		#region properties
		#endregion properties
	}
}
