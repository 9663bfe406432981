/*
 * Defines the snmp-traphost-add request, which carries a single host string, and its reply class
 * SnmpTraphostAddResult, which declares no members.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Snmp {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snmp-traphost-add")]
    public partial class SnmpTraphostAdd : GaldaLor.NaApi<SnmpTraphostAddResult> {
        
        /// <summary>
        /// Sent verbatim inside a host element; a null host omits the element.
        /// </summary>
        private string HostField;

        [System.Xml.Serialization.XmlElementAttribute("host")]
        public string Host {
            get {
                return this.HostField;
            }
            set {
                this.HostField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnmpTraphostAddResult : GaldaLor.ApiResult {
    }
}

#pragma warning restore 1591
