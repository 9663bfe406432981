/*
 * Holds the <results> reply of the subnet query. It maps the wrapped <net-subnet-info> items, the
 * next-tag string and the num-records count.
 */
namespace GaldaLor.Filer.Cluster.Net {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetSubnetGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Net.NetSubnetInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Two attributes shape this array: the wrapper element name and the per-item element name.
        /// Renaming either one stops items from being read.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("net-subnet-info")]
        public GaldaLor.Filer.Cluster.Net.NetSubnetInfo[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        /// <summary>
        /// This is a nullable long, so a reply without &lt;num-records&gt; leaves it null instead
        /// of reporting zero, and a count past the int range still fits.
        /// </summary>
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
