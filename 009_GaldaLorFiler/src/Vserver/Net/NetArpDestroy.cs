/*
 * Models the net-arp-destroy request as two string elements, remotehost and vserver, each omitted
 * when null, and pairs it through NaApi with NetArpDestroyResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-arp-destroy")]
    public partial class NetArpDestroy : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetArpDestroyResult>
    {
        private string RemotehostField;
        private string VserverField;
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

    /// <summary>
    /// Parsed from a results element. It declares no members of its own, so only what ApiResult
    /// defines is read back.
    /// </summary>
    [XmlRoot("results")]
    public class NetArpDestroyResult : ApiResult
    {
    }
}
