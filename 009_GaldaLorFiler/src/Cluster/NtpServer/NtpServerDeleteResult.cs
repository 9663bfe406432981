using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.NtpServer
{
    /// <summary>
    /// Results for NtpServerDelete
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NtpServerDeleteResult : global::GaldaLor.ApiResult
    {
        /// <summary>
        /// Constructors for NtpServerDeleteResult
        /// </summary>
        ///
        public NtpServerDeleteResult()
        {
        }
    }
}
