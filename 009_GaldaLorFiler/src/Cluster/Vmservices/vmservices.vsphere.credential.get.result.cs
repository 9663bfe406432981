/*
 * Reads the reply to the credential lookup from a results element into two strings, server and
 * username. Only these two fields are mapped, and either is null when its element is missing.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vmservices
{
    [XmlRoot("results")]
    public partial class VmservicesVsphereCredentialGetResult : ApiResult
    {
        private string ServerField;
        private string UsernameField;

        /// <summary>
        /// <para>Server name</para>
        /// </summary>

        [XmlElement("server")]
        public string Server {
            get { return ServerField; }
            set { ServerField = value; }
        }
        
        /// <summary>
        /// <para>Username of the server</para>
        /// </summary>

        [XmlElement("username")]
        public string Username {
            get { return UsernameField; }
            set { UsernameField = value; }
        }
        
    }
}
