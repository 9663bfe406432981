/*
 * Reads the single SnapmirrorPolicyInfo under <attributes> in the "results" reply. Unlike the
 * get-iter results, this holds one record rather than an array, and Attributes stays null when the
 * element is absent.
 */
namespace GaldaLor.Filer.Vserver.SnapmirrorPolicy {
    using global::System.Xml.Serialization;
    
    
    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapmirrorPolicyGetResult : ApiResult {
        private SnapmirrorPolicyInfo attributesField;
        
        [global::System.Xml.Serialization.XmlElementAttribute("attributes")]
        public SnapmirrorPolicyInfo Attributes {
            get {
                return this.attributesField;
            }
            set {
                this.attributesField = value;
            }
        }
    }
}
