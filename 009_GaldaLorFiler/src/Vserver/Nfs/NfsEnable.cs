using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Nfs {
    /// <summary>
    /// Wrapper class for the API nfs-enable
    /// </summary>
    [XmlRoot("nfs-enable")]
    public class NfsEnable : NaApi<NfsEnableResult> {
    }

    /// <summary>
    /// Wrapper class for the result of the API nfs-enable
    /// </summary>
    [XmlRoot("results")]
    public class NfsEnableResult : ApiResult {
    }
}
