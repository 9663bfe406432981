namespace GaldaLor.Filer.Vserver.Vscan
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;

    /// <summary>
    /// Results object of vscan-on-access-policy-status-modify API
    /// </summary>
	[XmlRoot("results")]
	public class VscanOnAccessPolicyStatusModifyResult : ApiResult
	{
	}
}
