/*
 * Describes a netgroups-file-get request for XML serialization, and NaApi binds
 * NetgroupsFileGetResult to it as the response type. A NetgroupsFileConfigInfo serves as the
 * desired-attributes template, and six strings give the netgroup name, member netgroup, host,
 * user, domain and vserver. Every property is a direct field pass-through with no validation.
 * XmlSerializer leaves out any property that is null, so only the values a caller sets appear as
 * child elements.
 */
namespace GaldaLor.Filer.Cluster.Netgroup
{
    using global::System.Xml.Serialization;

    [XmlRoot("netgroups-file-get")]

    public partial class NetgroupsFileGet : NaApi<NetgroupsFileGetResult>
    {
        /// <summary>
        /// The result type returns a single NetgroupsFileConfigInfo under attributes, so this
        /// template shares its type with the response.
        /// </summary>
        private NetgroupsFileConfigInfo DesiredAttributesField;
        /// <summary>
        /// Domain, Host, User and MemberNetgroup are independent strings, and the class does not
        /// require any of them or check how they combine.
        /// </summary>
        private string DomainField;
        private string HostField;
        private string MemberNetgroupField;
        private string NetgroupNameField;
        private string UserField;
        private string VserverField;
        /// <summary>
        /// Attributes of type NetgroupsFileConfigInfo returned by this method
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetgroupsFileConfigInfo DesiredAttributes
        {
            // The getter returns the stored reference, so changing the returned object changes
            // what this request serializes.
            get { return DesiredAttributesField; }
            set { DesiredAttributesField=value;}
        }
        
        /// <summary>
        /// string Element domain
        /// </summary>
        [XmlElement("domain")]
        public string Domain
        {
            get { return DomainField; }
            set { DomainField=value;}
        }
        
        /// <summary>
        /// string Element host
        /// </summary>
        [XmlElement("host")]
        public string Host
        {
            get { return HostField; }
            set { HostField=value;}
        }
        
        /// <summary>
        /// string Element memberNetgroup
        /// </summary>
        [XmlElement("member-netgroup")]
        public string MemberNetgroup
        {
            get { return MemberNetgroupField; }
            set { MemberNetgroupField=value;}
        }
        
        /// <summary>
        /// string Element netgroupName
        /// </summary>
        [XmlElement("netgroup-name")]
        public string NetgroupName
        {
            // NetgroupName is sent as given, and an empty string still writes an empty
            // netgroup-name element, unlike null.
            get { return NetgroupNameField; }
            set { NetgroupNameField=value;}
        }
        
        /// <summary>
        /// string Element user
        /// </summary>
        [XmlElement("user")]
        public string User
        {
            get { return UserField; }
            set { UserField=value;}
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
