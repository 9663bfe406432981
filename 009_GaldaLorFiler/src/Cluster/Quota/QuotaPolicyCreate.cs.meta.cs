/*
 * Request object for the quota-policy-create call. Its two string properties become <policy-name>
 * and <vserver> children of that root, and the NaApi type argument ties the request to
 * QuotaPolicyCreateResult as its response type.
 */
namespace GaldaLor.Filer.Cluster.Quota {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("quota-policy-create")]
    public partial class QuotaPolicyCreate : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Quota.QuotaPolicyCreateResult> {
        private string PolicyNameField;
        private string VserverField;
        /// <summary>
        /// Parameterless constructor that XmlSerializer needs to build the object.
        /// </summary>
        public QuotaPolicyCreate() {
        }
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return PolicyNameField;
            }
            set {
                PolicyNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return VserverField;
            }
            set {
                VserverField = value;
            }
        }
    }
}
