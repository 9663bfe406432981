/*
 * The request carries an interface name and an optional priority group id. The reply's
 * net-dcb-entries wrapper, holding net-dcb-entry-info items, becomes an array of NetDcbEntryInfo.
 * A null interface name leaves its element out of the request.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Net {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("net-dcb-list-info", Namespace="", IsNullable=false)]
    public partial class NetDcbListInfo : NaApi<NetDcbListInfoResult> {
        private string InterfaceNameField;
        private int? PriorityGroupIdField;
        /// <summary>
        /// The priority-group-id element is written only while this is true. The PriorityGroupId
        /// setter sets it, so a request that never assigns the id sends no priority-group-id
        /// element.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PriorityGroupIdSpecified;
        [global::System.Xml.Serialization.XmlElement("interface-name", typeof(string))]
        public string InterfaceName
        {
            get { return InterfaceNameField; }
            set { InterfaceNameField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("priority-group-id")]
        public int? PriorityGroupId
        {
            get { return PriorityGroupIdField; }
            set { 
                PriorityGroupIdField = value; 
                PriorityGroupIdSpecified = true;
            }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class NetDcbListInfoResult : ApiResult {
        /// <summary>
        /// Null when the reply lacks the net-dcb-entries wrapper, and zero-length when the wrapper
        /// holds no items.
        /// </summary>
        private NetDcbEntryInfo[] NetDcbEntriesField;
        [System.Xml.Serialization.XmlArrayAttribute("net-dcb-entries", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-dcb-entry-info", Namespace="")]
        public NetDcbEntryInfo[] NetDcbEntries
        {
            get { return NetDcbEntriesField; }
            set { NetDcbEntriesField = value; }
        }
    }
}
