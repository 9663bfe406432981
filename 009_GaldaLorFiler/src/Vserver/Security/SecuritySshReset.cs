/*
 * Defines the security-ssh-reset request, which holds two optional string lists, and an empty
 * results class paired with it through NaApi.
 */
using System.Xml.Serialization;
using GaldaLor.Filer.Vserver.Security;

namespace GaldaLor.Filer.Vserver.Security
{
    [XmlRoot("security-ssh-reset")]
    public partial class SecuritySshReset : NaApi<SecuritySshResetResult>
    {
        private string[] CiphersField;
        private string[] KeyExchangeAlgorithmsField;
        /// <summary>
        /// The wrapper and its items share a name, so {"x"} serializes as
        /// &lt;ciphers&gt;&lt;ciphers&gt;x&lt;/ciphers&gt;&lt;/ciphers&gt;, and null omits both.
        /// </summary>
        [XmlArray("ciphers")]
        [XmlArrayItem("ciphers")]
        public string[] Ciphers
        {
            get { return this.CiphersField; }
            set { this.CiphersField = value; }
        }

        /// <summary>
        /// Items are written as kex-algorithms elements, not under the wrapper's name.
        /// </summary>
        [XmlArray("key-exchange-algorithms")]
        [XmlArrayItem("kex-algorithms")]
        public string[] KeyExchangeAlgorithms
        {
            get { return this.KeyExchangeAlgorithmsField; }
            set { this.KeyExchangeAlgorithmsField = value; }
        }
    }

    [XmlRoot("results")]
    public class SecuritySshResetResult : ApiResult
    {
    }
}
