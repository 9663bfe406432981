/*
 * Create request for a named export policy, answered with ExportPolicyCreateResult. PolicyName is
 * written whenever it is non-null, while return-record is gated by its Specified flag.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Exports
{
    /// <summary>
    /// This API is used to create an export policy.
    /// </summary>
    [XmlRoot("export-policy-create")]
    public partial class ExportPolicyCreate : NaApi<ExportPolicyCreateResult>
    {
        private string PolicyNameField;
        private bool? ReturnRecordField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML; XmlSerializer checks it instead to decide
        /// whether return-record appears. Setting ReturnRecord, even to null, turns the flag on.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get
            {
                return this.PolicyNameField;
            }
            set
            {
                this.PolicyNameField = value;
            }
        }

        [XmlElement("return-record")]
        public bool? ReturnRecord
        {
            get
            {
                return this.ReturnRecordField;
            }
            set
            {
                this.ReturnRecordField = value;
                this.ReturnRecordSpecified = true;
            }
        }
    }
}
