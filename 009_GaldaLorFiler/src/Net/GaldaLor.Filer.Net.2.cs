/*
 * Maps the net-dcb-priority-list-info request, which takes an interface name and an optional
 * priority, to a reply holding an array of NetDcbPriorityEntryInfo items.
 */
namespace GaldaLor.Filer.Net {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;

    [System.Xml.Serialization.XmlRootAttribute("net-dcb-priority-list-info")]
    public partial class NetDcbPriorityListInfo : GaldaLor.NaApi<GaldaLor.Filer.Net.NetDcbPriorityListInfoResult> {
        /// <summary>
        /// Raised by the Priority setter, and while it is false the priority element is not
        /// written. A fresh request therefore carries only interface-name, if that is set.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PrioritySpecified;
        private string interfaceNameField;

        private System.Nullable<int> priorityField;
        
        [System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.interfaceNameField;
            }
            set {
                this.interfaceNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("priority")]
        public System.Nullable<int> Priority {
            get {
                return this.priorityField;
            }
            set {
                this.priorityField = value;
                this.PrioritySpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class NetDcbPriorityListInfoResult : GaldaLor.ApiResult {
        /// <summary>
        /// Read from the net-dcb-priority-entry-info children of the net-dcb-priority-entries
        /// wrapper; the array is null when the wrapper is missing.
        /// </summary>
        private GaldaLor.Filer.Net.NetDcbPriorityEntryInfo[] netDcbPriorityEntriesField;
        
        [System.Xml.Serialization.XmlArrayAttribute("net-dcb-priority-entries")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-dcb-priority-entry-info", typeof(GaldaLor.Filer.Net.NetDcbPriorityEntryInfo))]
        public GaldaLor.Filer.Net.NetDcbPriorityEntryInfo[] NetDcbPriorityEntries {
            get {
                return this.netDcbPriorityEntriesField;
            }
            set {
                this.netDcbPriorityEntriesField = value;
            }
        }
    }
}
