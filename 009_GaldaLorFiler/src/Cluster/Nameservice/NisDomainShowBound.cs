/*
 * Holds the bound-server details of one NIS domain for XML serialization. XmlSerializer maps the
 * nis-domain-show-bound root and its nis-domain, vserver and bound-servers children onto three
 * plain properties. Each bound server is read and written as one ip-address item.
 */
namespace GaldaLor.Filer.Cluster.Nameservice
{
    using global::System.Xml.Serialization;

    [XmlRoot("nis-domain-show-bound")]

    public partial class NisDomainShowBound : NaSerializable
    {
        /// <summary>
        /// A null array leaves out the bound-servers element on serialization, while an empty array
        /// still writes an empty bound-servers wrapper.
        /// </summary>
        private string[] BoundServersField;
        private string NisDomainField;
        private string VserverField;
        /// <summary>
        /// string Element boundServers
        /// </summary>
        [XmlArray("bound-servers")]
        [XmlArrayItem("ip-address")]
        public string[] BoundServers
        {
            get { return BoundServersField; }
            set { BoundServersField=value;}
        }
        
        /// <summary>
        /// string Element nisDomain
        /// </summary>
        [XmlElement("nis-domain")]
        public string NisDomain
        {
            get { return NisDomainField; }
            set { NisDomainField=value;}
        }
        
        /// <summary>
        /// string Element vserver
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField=value;}
        }
    }
}
