using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Required for operation without ONTAPI_XML_* descriptors</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("portname-alias-name")]
public partial class PortnameAliasName : global::GaldaLor.NaSerializable
{
    private string PortnameAliasField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("portname-alias")]
    public string PortnameAlias
    {
        // Each record holds one alias, written as the portname-alias element.
        get { return this.PortnameAliasField; }
        set { this.PortnameAliasField = value; }
    }
}
}
namespace GaldaLor.Filer.Vserver.Fcp
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>This API returns the status of the FCP service.</p>
    /// </summary>
    /// <remarks>
    /// No additional info available.
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("fcp-service-status")]
public partial class FcpServiceStatus : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Fcp.FcpServiceStatusResult> {
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>is-available: Specifies whether the FCP service is running.
    /// True - if the FCP service is running; false - if the FCP is
    /// not running.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class FcpServiceStatusResult : GaldaLor.ApiResult {
    private bool? IsAvailableField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("is-available")]
    public bool? IsAvailable {
        // Nullable, so a reply without is-available can leave this null rather than false. Check
        // HasValue before treating the service as stopped.
        get { return this.IsAvailableField; }
        set { this.IsAvailableField = value; }
    }
}
}
