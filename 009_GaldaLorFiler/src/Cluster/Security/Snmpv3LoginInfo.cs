using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Cluster;

namespace GaldaLor.Filer.Cluster.Security
{
    /// <summary>
    /// Snmpv3LoginInfo
    /// The information about snmpv3 login.
    /// </summary>
    [XmlRootAttribute("snmpv3-login-info")]
    public partial class Snmpv3LoginInfo : NaSerializable
    {
        private string AuthenticationPasswordField;
        private string AuthenticationProtocolField;
        private string EngineIdField;
        private string PrivacyPasswordField;
        private string PrivacyProtocolField;
        /// <summary>
        /// Constructors for Snmpv3LoginInfo
        /// </summary>
        public Snmpv3LoginInfo()
        {
        }

        /// <summary>
        /// element: authentication-password
        /// The authentication password for snmpv3. It is used with CIFE authentication protocol.
        /// type: string
        /// </summary>
        [XmlElementAttribute("authentication-password")]
        public string AuthenticationPassword
        {
            // Held as a plain string and written as element text, with no check or masking on this
            // side. A null value leaves the element out of the XML.
            get { return AuthenticationPasswordField; }
            set { AuthenticationPasswordField = value; }
        }

        /// <summary>
        /// element: authentication-protocol
        /// The authentication protocol for snmpv3.
        /// type: Snmpv3AuthenticationProtocols
        /// </summary>
        [XmlElementAttribute("authentication-protocol")]
        public string AuthenticationProtocol
        {
            // Typed as string although the element type is Snmpv3AuthenticationProtocols. Any text
            // is accepted here, and only the server can reject a value it does not know.
            get { return AuthenticationProtocolField; }
            set { AuthenticationProtocolField = value; }
        }

        /// <summary>
        /// element: engine-id
        /// The engine id for SNMPv3. Format for the engine-id is twenty even digit hexadecimal number. Ex: ab1234ab1234ab1234ab1234ab1234ab
        /// type: string
        /// </summary>
        [XmlElementAttribute("engine-id")]
        public string EngineId
        {
            // No format check happens here. The string goes out exactly as set, and null leaves
            // engine-id out.
            get { return EngineIdField; }
            set { EngineIdField = value; }
        }

        /// <summary>
        /// element: privacy-password
        /// The privacy password for snmpv3. It is used with CIFE privacy protocol.
        /// type: string
        /// </summary>
        [XmlElementAttribute("privacy-password")]
        public string PrivacyPassword
        {
            // Same handling as AuthenticationPassword: plain element text, left out when null.
            get { return PrivacyPasswordField; }
            set { PrivacyPasswordField = value; }
        }

        /// <summary>
        /// element: privacy-protocol
        /// The privacy protocol used in SNMPv3.
        /// type: Snmpv3PrivacyProtocols
        /// </summary>
        [XmlElementAttribute("privacy-protocol")]
        public string PrivacyProtocol
        {
            // Like AuthenticationProtocol, this is a string standing for Snmpv3PrivacyProtocols
            // and is not checked on this side.
            get { return PrivacyProtocolField; }
            set { PrivacyProtocolField = value; }
        }
    }
}
