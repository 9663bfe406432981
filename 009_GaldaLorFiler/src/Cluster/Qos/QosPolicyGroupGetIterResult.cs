/*
 * Maps the <results> reply of the policy-group query to an array of QosPolicyGroupInfo, a next-tag
 * string and a nullable record count.
 */
namespace GaldaLor.Filer.Cluster.Qos {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class QosPolicyGroupGetIterResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo[] AttributesListField;
        private string NextTagField;
        private global::System.Nullable<long> NumRecordsField;
        
        /// <summary>
        /// Items must appear as &lt;qos-policy-group-info&gt; inside &lt;attributes-list&gt;.
        /// Differently named children are skipped, and a reply with no wrapper leaves the array
        /// null.
        /// </summary>
        [System.Xml.Serialization.XmlArrayAttribute("attributes-list")]
        [System.Xml.Serialization.XmlArrayItemAttribute("qos-policy-group-info")]
        public GaldaLor.Filer.Cluster.Qos.QosPolicyGroupInfo[] AttributesList {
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
        /// Held as a nullable long, so a missing &lt;num-records&gt; reads as null and large counts
        /// fit.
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
