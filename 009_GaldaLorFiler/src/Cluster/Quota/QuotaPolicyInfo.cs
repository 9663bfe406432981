/*
 * Maps a <quota-policy-info> element to a policy name, a vserver name and an integer last-modified
 * value.
 */
namespace GaldaLor.Filer.Cluster.Quota {
    using System = global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("quota-policy-info")]
    public partial class QuotaPolicyInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// This is a plain int with no Specified flag, unlike the nullable numbers elsewhere in
        /// this code. It is therefore always serialized and reads 0 when the element is missing.
        /// </summary>
        private int LastModifiedField;
        private string PolicyNameField;
        private string VserverField;
        
        [System.Xml.Serialization.XmlElementAttribute("last-modified")]
        public int LastModified {
            get {
                return this.LastModifiedField;
            }
            set {
                this.LastModifiedField = value;
            }
        }
        
        /// <summary>
        /// Kept as text. A null value omits &lt;policy-name&gt;.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
