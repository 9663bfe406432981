/*
 * Pairs the net-arp-get request with its NetArpGetResult reply. The request carries remotehost and
 * vserver strings plus a desired-attributes element built from a NetArpInfo object. The reply is
 * read from a results element and exposes attributes of the same NetArpInfo type along with
 * ipspace and mac strings. Neither class has Specified flags, so each element is sent or read
 * purely according to whether its reference is null.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-arp-get")]
    public partial class NetArpGet : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetArpGetResult>
    {
        /// <summary>
        /// Serialized as a nested desired-attributes element containing whichever NetArpInfo
        /// members are set. If left null, the whole element is omitted.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetArpInfo DesiredAttributesField;
        private string RemotehostField;
        private string VserverField;
        [System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public GaldaLor.Filer.Vserver.Net.NetArpInfo DesiredAttributes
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

        [System.Xml.Serialization.XmlElementAttribute("remotehost")]
        public string Remotehost
        {
            get
            {
                return this.RemotehostField;
            }
            set
            {
                this.RemotehostField = value;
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

    [XmlRoot("results")]
    public partial class NetArpGetResult : ApiResult
    {
        /// <summary>
        /// Stays null after parsing when the reply has no attributes element, so check it before
        /// dereferencing.
        /// </summary>
        private GaldaLor.Filer.Vserver.Net.NetArpInfo AttributesField;
        private string IpspaceField;
        /// <summary>
        /// Kept as the raw text of the mac element; no format is enforced here.
        /// </summary>
        private string MacField;
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Vserver.Net.NetArpInfo Attributes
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

        [System.Xml.Serialization.XmlElementAttribute("ipspace")]
        public string Ipspace
        {
            get
            {
                return this.IpspaceField;
            }
            set
            {
                this.IpspaceField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("mac")]
        public string Mac
        {
            get
            {
                return this.MacField;
            }
            set
            {
                this.MacField = value;
            }
        }
    }
}
