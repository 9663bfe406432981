/*
 * Defines the vscan-on-access-policy-delete request, which carries one policy-name string, and its
 * empty ApiResult reply.
 */
namespace GaldaLor.Filer.Vserver.Vscan {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("vscan-on-access-policy-delete", Namespace="", IsNullable=false)]
    public partial class VscanOnAccessPolicyDelete : global::GaldaLor.NaApi<global::GaldaLor.Filer.Vserver.Vscan.VscanOnAccessPolicyDeleteResult> {
        private string PolicyNameField;
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name", Form=System.Xml.Schema.XmlSchemaForm.Unqualified)]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
    }
    
    /// <summary>
    /// Adds no members, so the reply is read only into ApiResult's members.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class VscanOnAccessPolicyDeleteResult : global::GaldaLor.ApiResult {
    }
}
