/*
 * Builds a request that lists SSH ciphers and key exchange algorithms for one vserver as XML under
 * a security-ssh-remove root. Its reply class adds no members to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Security
{
	using System = global::System;
	[XmlRootAttribute("security-ssh-remove")]
    public partial class SecuritySshRemove : NaApi<SecuritySshRemoveResult>
    {
        private string[] CiphersField;
        private string[] KeyExchangeAlgorithmsField;
        private string VserverField;
        /// <summary>
        /// Wrapper and item names differ per array. Ciphers = {"x","y"} writes
        /// &lt;ciphers&gt;&lt;ciphers&gt;x&lt;/ciphers&gt;&lt;ciphers&gt;y&lt;/ciphers&gt;&lt;/ciphers&gt;,
        /// while KeyExchangeAlgorithms items go into kex-algorithms elements inside
        /// key-exchange-algorithms. A null array writes nothing.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("ciphers")]
        [System.Xml.Serialization.XmlArrayItemAttribute("ciphers")]
        public string[] Ciphers
        {
            get { return this.CiphersField; }
            set { this.CiphersField = value; }
        }

        [System.Xml.Serialization.XmlArrayAttribute("key-exchange-algorithms")]
        [System.Xml.Serialization.XmlArrayItemAttribute("kex-algorithms")]
        public string[] KeyExchangeAlgorithms
        {
            get { return this.KeyExchangeAlgorithmsField; }
            set { this.KeyExchangeAlgorithmsField = value; }
        }

        [XmlElementAttribute("vserver")]
        public string Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }

    [XmlRootAttribute("results")]
    public class SecuritySshRemoveResult : ApiResult
    {
    }
}
