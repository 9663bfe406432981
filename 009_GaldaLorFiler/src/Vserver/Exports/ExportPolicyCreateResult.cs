/*
 * Reply to an export policy create. The result element, when present, deserializes into an
 * ExportPolicyInfo; otherwise Result stays null.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Exports
{
    [XmlRoot("results")]
    public partial class ExportPolicyCreateResult : ApiResult
    {
        private ExportPolicyInfo ResultField;
        [XmlElement("result")]
        public ExportPolicyInfo Result
        {
            get
            {
                return this.ResultField;
            }
            set
            {
                this.ResultField = value;
            }
        }
    }
}
