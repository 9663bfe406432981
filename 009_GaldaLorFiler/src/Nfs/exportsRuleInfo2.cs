/*
 * Maps an exports-rule-info-2 element: two path strings and a list of security rules read from
 * security-rule-info items inside a security-rules wrapper. Paths are stored exactly as read, with
 * no normalization.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Nfs {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("exports-rule-info-2", Namespace="", IsNullable=false)]
    public partial class ExportsRuleInfo2 : NaSerializable {
        /// <summary>
        /// ActualPathname and Pathname are separate elements that may differ; both are kept
        /// unchanged, and neither is derived from the other.
        /// </summary>
        private string ActualPathnameField;
        private string PathnameField;
        /// <summary>
        /// Null when the security-rules wrapper is absent, and zero-length when the wrapper is
        /// empty.
        /// </summary>
        private SecurityRuleInfo[] SecurityRulesField;
        [System.Xml.Serialization.XmlElement("actual-pathname", typeof(string))]
        public string ActualPathname
        {
            get { return ActualPathnameField; }
            set { ActualPathnameField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("pathname", typeof(string))]
        public string Pathname
        {
            get { return PathnameField; }
            set { PathnameField = value; }
        }
    
        [System.Xml.Serialization.XmlArrayAttribute("security-rules", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("security-rule-info", Namespace="")]
        public SecurityRuleInfo[] SecurityRules
        {
            get { return SecurityRulesField; }
            set { SecurityRulesField = value; }
        }
    }
}
