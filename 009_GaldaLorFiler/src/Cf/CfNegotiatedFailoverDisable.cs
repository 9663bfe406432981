using System.Linq;
using System.Xml.Serialization;


namespace GaldaLor.Filer.Cf
{
/// <summary>
/// Disables negotiated failover for the specified module (e.g. NFS, CIFS).
/// When negotiated failover (NFO) is enabled, the modules that use NFO
/// are able to forbid failover from taking place even when the node is
/// deciding to disable takeover. This is useful in preventing failover
/// from taking place when nodes are rebooting. Use of NFO is automatic
/// by the modules that use NFO. However, an error or a crash in the
/// module could disable takeover.
/// </summary>
[XmlRoot("cf-negotiated-failover-disable")]
public class CfNegotiatedFailoverDisable : GaldaLor.NaApi<CfNegotiatedFailoverDisableResult>
{

	/// <summary>
	/// Name of the module for which negotiated failover is disabled.
	/// </summary>
	[XmlElement("module")]
	public string Module { get; set; }
}

}
