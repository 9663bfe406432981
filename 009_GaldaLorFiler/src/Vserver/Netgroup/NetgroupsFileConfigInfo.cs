/*
 * Represents one netgroup entry as the netgroups-file-config-info element, serialized through
 * NaSerializable. All six members are strings: domain, host, member-netgroup, netgroup-name, user
 * and vserver. With no Specified flags, each element appears in output only when its string is
 * non-null, and on input a missing element leaves its property null. NetgroupsFileGet uses this
 * type both to shape its desired-attributes and to carry the attributes in its reply.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Netgroup
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("netgroups-file-config-info")]
    public partial class NetgroupsFileConfigInfo : GaldaLor.NaSerializable
    {
        private string DomainField;
        private string HostField;
        private string MemberNetgroupField;
        private string NetgroupNameField;
        private string UserField;
        private string VserverField;
        /// <summary>
        /// An empty string is still written, as an empty domain element, whereas null drops the
        /// element entirely. The two are not interchangeable when sending.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("domain")]
        public string Domain
        {
            get
            {
                return this.DomainField;
            }
            set
            {
                this.DomainField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("host")]
        public string Host
        {
            get
            {
                return this.HostField;
            }
            set
            {
                this.HostField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("member-netgroup")]
        public string MemberNetgroup
        {
            get
            {
                return this.MemberNetgroupField;
            }
            set
            {
                this.MemberNetgroupField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("netgroup-name")]
        public string NetgroupName
        {
            get
            {
                return this.NetgroupNameField;
            }
            set
            {
                this.NetgroupNameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("user")]
        public string User
        {
            get
            {
                return this.UserField;
            }
            set
            {
                this.UserField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver
        {
            get
            {
                return this.VserverField;
            }
            set
            {
                this.VserverField = value;
            }
        }
    }
}
