/*
 * Request for export-rule-get, typed to ExportRuleGetResult, addressed by a policy name and a rule
 * index, with an ExportRuleInfo template for desired attributes.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("export-rule-get")]
    public class ExportRuleGet : NaApi<ExportRuleGetResult> {
        
        /// <summary>
        /// The same ExportRuleInfo type fills desired-attributes here and attributes in the result.
        /// </summary>
        private ExportRuleInfo desiredAttributesField;
        
        private string policyNameField;
        
        /// <summary>
        /// Unlike ExportRuleCreate, RuleIndex here has no Specified flag, so whether it is written
        /// depends only on its nullable value.
        /// </summary>
        private Nullable<long> ruleIndexField;
        
        public ExportRuleGet() {
        }
        
        [XmlElement("desired-attributes")]
        public ExportRuleInfo DesiredAttributes {
            get {
                return this.desiredAttributesField;
            }
            set {
                this.desiredAttributesField = value;
            }
        }
        
        [XmlElement("policy-name")]
        public string PolicyName {
            get {
                return this.policyNameField;
            }
            set {
                this.policyNameField = value;
            }
        }
        
        [XmlElement("rule-index")]
        public Nullable<long> RuleIndex {
            get {
                return this.ruleIndexField;
            }
            set {
                this.ruleIndexField = value;
            }
        }
    }
}
