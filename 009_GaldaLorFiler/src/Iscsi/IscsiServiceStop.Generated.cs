#pragma warning disable 1591

namespace GaldaLor.Filer.Iscsi
{
    using System = global::System;
    using GaldaLor;
	
	
    [System.Xml.Serialization.XmlRoot("iscsi-service-stop")]
    public partial class IscsiServiceStop : NaApi<IscsiServiceStopResult>
    {
    }
    
    ///<summary>
    ///  The result of executing iscsi-service-stop
    ///</summary>
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class IscsiServiceStopResult : GaldaLor.ApiResult
    {
    }
}

#pragma warning restore 1591
