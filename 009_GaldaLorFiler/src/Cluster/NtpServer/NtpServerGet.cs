using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.NtpServer
{
    /// <summary>
    /// The input for ntp-server-get.
    /// <para>
    /// Gets the basic server information for the supplied NTP server name.
    /// </para>
    /// </summary>
    [XmlRoot("ntp-server-get")]
    public partial class NtpServerGet : NaApi<NtpServerGetResult>
    {
        private NtpServerInfo DesiredAttributesField;
        private string ServerNameField;
        /// <summary>
        /// Specify the attributes that should be returned. If not present, all
        /// attributes for which data is available will be returned.
        /// </summary>
        [XmlElement("desired-attributes")]
        public NtpServerInfo DesiredAttributes
        {
            // Fill in only the members you want back. A null value omits the element, so every
            // available attribute is returned.
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }

        /// <summary>
        /// The name of the NTP server.
        /// </summary>
        [XmlElement("server-name")]
        public string ServerName
        {
            // The server name the lookup is done by.
            get { return this.ServerNameField; }
            set { this.ServerNameField = value; }
        }
    }
}
