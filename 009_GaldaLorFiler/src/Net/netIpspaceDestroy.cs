/*
 * Sends the net-ipspace-destroy request, whose only parameter is the ipspace-name string, written
 * unchanged or omitted when null. The reply maps to a results type with no members of its own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-ipspace-destroy", Namespace="", IsNullable=false)]
    public partial class NetIpspaceDestroy : NaApi<NetIpspaceDestroyResult> {
        private string IpspaceNameField;
        [System.Xml.Serialization.XmlElement("ipspace-name", typeof(string))]
        public string IpspaceName
        {
            get { return IpspaceNameField; }
            set { IpspaceNameField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class NetIpspaceDestroyResult : ApiResult {
    }
}
