/*
 * Builds a <qos-policy-group-delete> request naming one policy group. It has an optional force
 * flag that is sent only once assigned.
 */
namespace GaldaLor.Filer.Cluster.Qos {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("qos-policy-group-delete")]
    public partial class QosPolicyGroupDelete : GaldaLor.NaApi<QosPolicyGroupDeleteResult> {
        private global::System.Nullable<bool> ForceField;
        /// <summary>
        /// Turned on by the Force setter. Reset it to false to leave &lt;force&gt; out of a reused
        /// request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSpecified;
        private string PolicyGroupField;
        
        [System.Xml.Serialization.XmlElementAttribute("force")]
        public System.Nullable<bool> Force {
            get {
                return this.ForceField;
            }
            set {
                this.ForceField = value;
                this.ForceSpecified = true;
            }
        }
        
        /// <summary>
        /// A null value omits &lt;policy-group&gt;, leaving the request without a group name.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("policy-group")]
        public string PolicyGroup {
            get {
                return this.PolicyGroupField;
            }
            set {
                this.PolicyGroupField = value;
            }
        }
    }
}
