/*
 * Sends the fpolicy-enable-policy request, naming one policy through its policy-name element, and
 * receives a results type with no members of its own. The name is written unchanged, and a null
 * name leaves the element out of the request.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Fpolicy {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("fpolicy-enable-policy", Namespace="", IsNullable=false)]
    public partial class FpolicyEnablePolicy : NaApi<FpolicyEnablePolicyResult> {
        private string PolicyNameField;
        [System.Xml.Serialization.XmlElement("policy-name", typeof(string))]
        public string PolicyName
        {
            get { return PolicyNameField; }
            set { PolicyNameField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class FpolicyEnablePolicyResult : ApiResult {
    }
}
