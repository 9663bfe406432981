/*
 * Defines the request and response pair for the fpolicy-set-required call, which pairs a policy
 * name with a nullable required flag. The response type, bound through the NaApi generic argument,
 * adds no members to ApiResult.
 */
namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    
    
    /// <summary>Request class for fpolicy-set-required</summary>
    /// <seealso cref="FpolicySetRequiredResult"/>
    [System.Xml.Serialization.XmlRootAttribute("fpolicy-set-required")]
    public partial class FpolicySetRequired : GaldaLor.NaApi<GaldaLor.Filer.Fpolicy.FpolicySetRequiredResult> {
        private string PolicyNameField;
        private global::System.Nullable<bool> RequiredField;
        
        [System.Xml.Serialization.XmlElementAttribute("policy-name")]
        public string PolicyName {
            get {
                return this.PolicyNameField;
            }
            set {
                this.PolicyNameField = value;
            }
        }
        
        /// <summary>
        /// Unlike the members in this namespace that carry a Specified flag, this nullable bool has
        /// none. Whether required is written therefore depends only on how XmlSerializer treats a
        /// null Nullable value.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("required")]
        public System.Nullable<bool> Required {
            get {
                return this.RequiredField;
            }
            set {
                this.RequiredField = value;
            }
        }
        
        /// <summary>
        /// Default constructor
        /// </summary>
        public FpolicySetRequired() {
        }
    }
    
    /* Response class for fpolicy-set-required */
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class FpolicySetRequiredResult : GaldaLor.ApiResult {
   
        /// <summary>
        /// Default constructor
        /// </summary>
        public FpolicySetRequiredResult() {
        }
    }
}
