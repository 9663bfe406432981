namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;

    /// <summary>
    /// Results object of volume-autosize-set API
    /// </summary>
	[XmlRoot("results")]
	public class VolumeAutosizeSetResult : ApiResult
	{
	}
}
