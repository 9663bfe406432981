/*
 * Reply holding export rules: one ExportsRuleInfo2 per <exports-rule-info-2> item under the
 * <rules> wrapper. The array is null if the wrapper is missing.
 */
using System.Xml.Serialization;


namespace GaldaLor.Filer.Nfs {
    /// <remarks/>
    [XmlRoot("results")]
    public partial class NfsExportfsListRules2Result : ApiResult {
        
        
        private ExportsRuleInfo2[] RulesField;
        
        /// <remarks/>
        [XmlArray("rules")]
        [XmlArrayItem("exports-rule-info-2")]
        public ExportsRuleInfo2[] Rules {
            get {
                return this.RulesField;
            }
            set {
                this.RulesField = value;
            }
        }
    }
}
