/*
 * Sends the net-ipspace-assign request, which wraps one IpspaceConfigInfo object as its
 * ipspace-config-info element, and maps the reply to a results type with no members of its own. A
 * null configuration omits the element entirely.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-ipspace-assign", Namespace="", IsNullable=false)]
    public partial class NetIpspaceAssign : NaApi<NetIpspaceAssignResult> {
        private IpspaceConfigInfo IpspaceConfigInfoField;
        [System.Xml.Serialization.XmlElement("ipspace-config-info")]
        public IpspaceConfigInfo IpspaceConfigInfo
        {
            get { return IpspaceConfigInfoField; }
            set { IpspaceConfigInfoField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class NetIpspaceAssignResult : ApiResult {
    }
}
