/*
 * Models the "security-ssh-add" request, which names a vserver and lists ciphers and key exchange
 * algorithms, together with a "results" reply that has no members of its own. Each property is a
 * direct read and write of its field.
 */
namespace GaldaLor.Filer.Cluster.Security
{
    using System = global::System;
    using System;
    using global::System.Xml;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Adds ssh user to vserver.
    /// </summary>
    [XmlRootAttribute("security-ssh-add")]
    public partial class SecuritySshAdd : NaApi<GaldaLor.Filer.Cluster.Security.SecuritySshAddResult>
    {
        /// <summary>
        /// The wrapper and the items share the name ciphers, so ["a","b"] is written as
        /// &lt;ciphers&gt;&lt;ciphers&gt;a&lt;/ciphers&gt;&lt;ciphers&gt;b&lt;/ciphers&gt;&lt;/ciphers&gt;.
        /// </summary>
        private global::System.String[] CiphersField;
        /// <summary>
        /// Items here are named kex-algorithms inside a key-exchange-algorithms wrapper.
        /// </summary>
        private global::System.String[] KeyExchangeAlgorithmsField;
        private global::System.String VserverField;
        /// <summary>
        /// Ciphers
        /// </summary>
        [XmlArrayItem("ciphers")]
        [XmlArray("ciphers")]
        public System.String[] Ciphers
        {
            get { return this.CiphersField; }
            set { this.CiphersField = value; }
        }

        /// <summary>
        /// Key-exchange Algorithms
        /// </summary>
        [XmlArrayItem("kex-algorithms")]
        [XmlArray("key-exchange-algorithms")]
        public System.String[] KeyExchangeAlgorithms
        {
            get { return this.KeyExchangeAlgorithmsField; }
            set { this.KeyExchangeAlgorithmsField = value; }
        }

        /// <summary>
        /// Vserver Name
        /// </summary>
        [XmlElement("vserver")]
        public System.String Vserver
        {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }

        public SecuritySshAdd()
        {
        }
    }

    /// <summary>
    /// Results for "security-ssh-add".
    /// </summary>
    [XmlRootAttribute("results")]
    public class SecuritySshAddResult : ApiResult
    {

        /// <summary>
        /// Empty, but still needed so that XmlSerializer can create the reply when reading it.
        /// </summary>
        public SecuritySshAddResult()
        {
        }
    }
}
