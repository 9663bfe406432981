/*
 * Request for export-rule-set-index, typed to ExportRuleSetIndexResult, carrying a policy name
 * plus rule-index and new-rule-index values.
 */
namespace GaldaLor.Filer.Vserver.Exports {
    using global::System;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    
    [XmlRoot("export-rule-set-index")]
    public class ExportRuleSetIndex : NaApi<ExportRuleSetIndexResult> {
        
        /// <summary>
        /// Both indexes are nullable longs without Specified flags, so neither is forced into the
        /// XML. No check ties one to the other, and equal values pass unchanged.
        /// </summary>
        private Nullable<long> newRuleIndexField;
        
        private string policyNameField;
        
        private Nullable<long> ruleIndexField;
        
        public ExportRuleSetIndex() {
        }
        
        [XmlElement("new-rule-index")]
        public Nullable<long> NewRuleIndex {
            get {
                return this.newRuleIndexField;
            }
            set {
                this.newRuleIndexField = value;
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
