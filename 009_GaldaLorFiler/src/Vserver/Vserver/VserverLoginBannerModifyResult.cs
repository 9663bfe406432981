namespace GaldaLor.Filer.Vserver.Vserver
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;

    /// <summary>
    /// Results object of vserver-login-banner-modify API
    /// </summary>
	[XmlRoot("results")]
	public class VserverLoginBannerModifyResult : ApiResult
	{
	}
}
