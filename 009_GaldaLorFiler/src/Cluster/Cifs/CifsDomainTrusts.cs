namespace GaldaLor.Filer.Cluster.Cifs {
    using global::System.Xml.Serialization;

    /// <summary>
    /// List of trusts with SID mappings (including SIDs)
    /// The list of Active Directory (AD) domains whose users are
    /// allowed to join this Vserver. This is the information
    /// returned by 'cifs domain trusts' CLI command.
    /// </summary>
    [XmlRoot("cifs-domain-trusts")]
    public partial class CifsDomainTrusts : NaSerializable {
        private string HomeDomainField;
        private string NodeField;
        private string[] TrustedDomainField;
        private string VserverField;
        /// <summary>
        /// Name of the home domain where server belongs to
        /// </summary>
        [XmlElement("home-domain")]
        public string HomeDomain {
            get {
                return this.HomeDomainField;
            }
            set {
                this.HomeDomainField = value;
            }
        }

        /// <summary>
        /// Name of the node in which server is running
        /// </summary>
        [XmlElement("node")]
        public string Node {
            get {
                // Names the node the CIFS server runs on for this Vserver.
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }

        /// <summary>
        /// List of all trusted domains
        /// </summary>

        [XmlArray("trusted-domain")]
        [XmlArrayItem("realm-name")]

        public string[] TrustedDomain {
            get {
                // Domains arrive as realm-name children of trusted-domain; a reply without that
                // element leaves this null.
                return this.TrustedDomainField;
            }
            set {
                this.TrustedDomainField = value;
            }
        }

        /// <summary>
        /// Name of the Vserver whose information is printed
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
