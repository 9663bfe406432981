/*
 * Sends the netgroups-file-get request and receives NetgroupsFileGetResult. Five string filters
 * (domain, host, member-netgroup, netgroup-name and user) sit beside a desired-attributes element
 * of type NetgroupsFileConfigInfo. The reply returns one attributes element of that same type.
 * Unlike NetgroupsFileConfigInfo, the request declares no vserver element of its own. Every member
 * is a reference type, so nulls are simply left out of the XML.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Netgroup
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("netgroups-file-get")]
    public partial class NetgroupsFileGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Netgroup.NetgroupsFileGetResult>
    {
        /// <summary>
        /// Passing a NetgroupsFileConfigInfo here nests its non-null string members, vserver among
        /// them, inside a desired-attributes element.
        /// </summary>
        private GaldaLor.Filer.Vserver.Netgroup.NetgroupsFileConfigInfo DesiredAttributesField;
        private string DomainField;
        private string HostField;
        private string MemberNetgroupField;
        private string NetgroupNameField;
        private string UserField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Vserver.Netgroup.NetgroupsFileConfigInfo DesiredAttributes
        {
            get
            {
                return this.DesiredAttributesField;
            }
            set
            {
                this.DesiredAttributesField = value;
            }
        }

        /// <summary>
        /// Each filter string is sent verbatim as its own element. Setting Domain = "" emits an
        /// empty domain element rather than skipping it.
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
    }

    [XmlRoot("results")]
    public partial class NetgroupsFileGetResult : ApiResult
    {
        /// <summary>
        /// Filled from the attributes element of the reply. If that element is absent the property
        /// stays null; if it is present, only the child elements it contains are set.
        /// </summary>
        private GaldaLor.Filer.Vserver.Netgroup.NetgroupsFileConfigInfo AttributesField;
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Vserver.Netgroup.NetgroupsFileConfigInfo Attributes
        {
            get
            {
                return this.AttributesField;
            }
            set
            {
                this.AttributesField = value;
            }
        }
    }
}
