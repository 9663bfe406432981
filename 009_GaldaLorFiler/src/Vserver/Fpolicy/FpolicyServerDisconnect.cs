/*
 * Request sent as fpolicy-server-disconnect and answered with an empty
 * FpolicyServerDisconnectResult. It carries three strings, node, policy name and server, none with
 * a Specified flag. Each is written only while it is non-null, and this class checks none of them.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("fpolicy-server-disconnect")]
    public partial class FpolicyServerDisconnect : NaApi<FpolicyServerDisconnectResult>
    {
        private string NodeField;
        private string PolicyNameField;
        private string ServerField;
        [XmlElement("node")]
        public string Node
        {
            get
            {
                return this.NodeField;
            }
            set
            {
                this.NodeField = value;
            }
        }

        [XmlElement("policy-name")]
        public string PolicyName
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                this.PolicyNameField = value;
            }
        }

        [XmlElement("server")]
        public string Server
        {
            get
            {
                return this.ServerField;
            }
            set
            {
                this.ServerField = value;
            }
        }
    }
}
