using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.NtpServer
{
    /// <summary>
    /// The output for ntp-server-get.
    /// <para>
    /// Gets the basic server information for the supplied NTP server name.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public partial class NtpServerGetResult : ApiResult
    {
        private NtpServerInfo AttributesField;
        /// <summary>
        /// Information about the configured NTP server.
        /// </summary>
        [XmlElement("attributes")]
        public NtpServerInfo Attributes
        {
            // Null when the response carries no attributes element.
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
    }
}
