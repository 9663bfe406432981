/*
 * Builds a snapmirror-policy-get request that names one policy and can carry a
 * SnapmirrorPolicyInfo template under desired-attributes. The reply deserializes into
 * SnapmirrorPolicyGetResult.
 */
namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("snapmirror-policy-get")]
    public class SnapmirrorPolicyGet : NaApi<SnapmirrorPolicyGetResult> {
        private SnapmirrorPolicyInfo desiredAttributesField;
        
        private string policyNameField;
        
        /// <summary>
        /// When null, desired-attributes is left out of the request; there is no Specified flag for
        /// it.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
        public SnapmirrorPolicyInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// Sent verbatim; a null name is omitted rather than sent as an empty element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
    }
}
