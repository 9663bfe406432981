/*
 * Reads the <results> reply of the routes query. It holds a wrapped list of <net-vs-routes-info>
 * items, a next-tag string and a record count.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetRoutesGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// The list arrives wrapped, as &lt;net-vs-routes-info&gt; items inside
        /// &lt;attributes-list&gt;. When the reply has no wrapper element, the array stays null
        /// rather than empty.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-vs-routes-info")]
        public GaldaLor.Filer.Cluster.Net.NetVsRoutesInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        /// <summary>
        /// This is a plain string like the request's Tag, so its value can be copied straight into
        /// a follow-up NetRoutesGetIter without conversion.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("num-records")]
        public System.Nullable<long> NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
