/*
 * Request for vserver-data-policy-import with one string, data-policy-expression. The string is
 * passed through as element text, with only the escaping that XmlSerializer applies to element
 * content.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Vserver {
    [XmlRoot("vserver-data-policy-import")]
    public partial class VserverDataPolicyImport : NaApi<VserverDataPolicyImportResult> {
        private string DataPolicyExpressionField;
        [XmlElement("data-policy-expression")]
        public string DataPolicyExpression {
            get {
                return this.DataPolicyExpressionField;
            }
            set {
                this.DataPolicyExpressionField = value;
            }
        }
    }
}
