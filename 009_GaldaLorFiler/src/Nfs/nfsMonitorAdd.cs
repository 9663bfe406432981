/*
 * Sends the nfs-monitor-add request with a list of host strings, each written as a hostaddr
 * element inside a hosts wrapper. The reply maps to a results type with no members of its own.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("nfs-monitor-add", Namespace="", IsNullable=false)]
    public partial class NfsMonitorAdd : NaApi<NfsMonitorAddResult> {
        /// <summary>
        /// A null array omits the hosts wrapper, while an empty array writes an empty one.
        /// </summary>
        private string[] HostsField;
        [System.Xml.Serialization.XmlArrayAttribute("hosts", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("hostaddr", Namespace="")]
        public string[] Hosts
        {
            get { return HostsField; }
            set { HostsField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class NfsMonitorAddResult : ApiResult {
    }
}
