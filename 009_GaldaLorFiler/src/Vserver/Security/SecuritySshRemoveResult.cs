using System.Xml.Serialization;
using System.Xml.Schema;

using GaldaLor;



namespace GaldaLor.Filer.Vserver.Security {
    /// <summary>
    /// Raw response for the [<see cref="SecuritySshRemove"/>].
    /// </summary>
    [XmlRoot("results")]
    public partial class SecuritySshRemoveResult: ApiResult {
    }
}
