using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.NtpServer
{
    /// <summary>
    /// Class to invoke API: NtpServerDelete
    /// </summary>
    [XmlRootAttribute("ntp-server-delete")]
    public partial class NtpServerDelete : NaApi<NtpServerDeleteResult>
    {
        private string ServerNameField;
        /// <summary>
        /// Constructors for NtpServerDelete
        /// </summary>
        public NtpServerDelete()
        {
        }

        /// <summary>
        /// element: server-name
        /// IP address or DNS name of the NTP Server that must be removed from the configuration.
        /// type: string
        /// </summary>
        [XmlElementAttribute("server-name")]
        public string ServerName
        {
            // A null name leaves server-name out of the request. The text goes out unchecked,
            // whether it holds an IP address or a DNS name.
            get { return ServerNameField; }
            set { ServerNameField = value; }
        }
    }
}
