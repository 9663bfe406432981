/*
 * Sends the net-ifconfig-set request, which wraps one InterfaceConfigInfo object as its
 * interface-config-info element, and maps the reply to a results type with no members of its own.
 * A null configuration omits the element entirely.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-ifconfig-set", Namespace="", IsNullable=false)]
    public partial class NetIfconfigSet : NaApi<NetIfconfigSetResult> {
        private InterfaceConfigInfo InterfaceConfigInfoField;
        [System.Xml.Serialization.XmlElement("interface-config-info")]
        public InterfaceConfigInfo InterfaceConfigInfo
        {
            get { return InterfaceConfigInfoField; }
            set { InterfaceConfigInfoField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class NetIfconfigSetResult : ApiResult {
    }
}
