/*
 * Builds the net-hosts-create request and maps its results reply to a HostsInfo record. Aliases is
 * written as an aliases wrapper with one string child per entry. The address and name go as plain
 * elements, and return-record is controlled by its Specified flag. The reply class holds a single
 * result element, which stays null if the reply lacks it.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Net
{
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-hosts-create")]
    public partial class NetHostsCreate : GaldaLor.NaApi<GaldaLor.Filer.Vserver.Net.NetHostsCreateResult>
    {
        private string[] AliasesField;
        private string HostIpAddressField;
        private string HostnameField;
        private bool? ReturnRecordField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        /// <summary>
        /// With XmlArrayItem("string"), Aliases = {"a","b"} becomes
        /// &lt;aliases&gt;&lt;string&gt;a&lt;/string&gt;&lt;string&gt;b&lt;/string&gt;&lt;/aliases&gt;.
        /// A null array omits the wrapper, and an empty array yields an empty wrapper.
        /// </summary>
        [System.Xml.Serialization.XmlArrayItemAttribute("string")]
        [System.Xml.Serialization.XmlArrayAttribute("aliases")]
        public string[] Aliases
        {
            get
            {
                return this.AliasesField;
            }
            set
            {
                this.AliasesField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("host-ip-address")]
        public string HostIpAddress
        {
            get
            {
                return this.HostIpAddressField;
            }
            set
            {
                this.HostIpAddressField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("hostname")]
        public string Hostname
        {
            get
            {
                return this.HostnameField;
            }
            set
            {
                this.HostnameField = value;
            }
        }

        [System.Xml.Serialization.XmlElementAttribute("return-record")]
        public bool? ReturnRecord
        {
            get
            {
                return this.ReturnRecordField;
            }
            set
            {
                this.ReturnRecordField = value;
                // Assigning ReturnRecord, whether true, false or null, turns on
                // ReturnRecordSpecified, and that flag is what puts return-record into the
                // request.
                this.ReturnRecordSpecified = true;
            }
        }
    }

    [XmlRoot("results")]
    public partial class NetHostsCreateResult : ApiResult
    {
        private GaldaLor.Filer.Vserver.Net.HostsInfo ResultField;
        [System.Xml.Serialization.XmlElementAttribute("result")]
        public GaldaLor.Filer.Vserver.Net.HostsInfo Result
        {
            get
            {
                return this.ResultField;
            }
            set
            {
                this.ResultField = value;
            }
        }
    }
}
