using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Iscsi
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Disables iSCSI storage administration protocol service (iSNS).</p>
    /// </summary>
    /// <remarks>
    /// No additional info available.
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("iscsi-isns-destroy")]
public partial class IscsiIsnsDestroy : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Iscsi.IscsiIsnsDestroyResult> {
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class IscsiIsnsDestroyResult : GaldaLor.ApiResult {
}
}
namespace GaldaLor.Filer.Vserver.Iscsi
{
    using System = global::System;
    using GaldaLor;
    using GaldaLor.Filer;
    using GaldaLor.Filer.Vserver;
        
    /// <summary>
    /// <p>Generates a randomized, RFC-conforming challenge-handshake authentication
    /// protocol (CHAP) password for the Vserver.</p>
    /// </summary>
    /// <remarks>
    /// No additional info available.
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("iscsi-auth-generate-chap-password")]
public partial class IscsiAuthGenerateChapPassword : global::GaldaLor.NaApi<GaldaLor.Filer.Vserver.Iscsi.IscsiAuthGenerateChapPasswordResult> {
}

    /// <summary>
    /// <p>Contains the results of the operation.</p>
    /// </summary>
    /// <remarks>
    /// <ul>
    /// <li>secret: Auto-generated Inbound authentication secret.</li>
    /// </ul>
    /// </remarks>
[System.Xml.Serialization.XmlRootAttribute("results")]
public partial class IscsiAuthGenerateChapPasswordResult : GaldaLor.ApiResult {
    private string SecretField;
    /// <remarks/>
    [System.Xml.Serialization.XmlElementAttribute("secret")]
    public string Secret {
        // The request class has no members, so the call sends only its root element. This string
        // is the generated inbound authentication secret.
        get { return this.SecretField; }
        set { this.SecretField = value; }
    }
}
}
