/*
 * Reply to the scope create. The result element, when present, becomes an FpolicyScopeConfig, and
 * Result is null when the element is absent.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
    [XmlRoot("results")]
    public partial class FpolicyPolicyScopeCreateResult : ApiResult
    {
        private FpolicyScopeConfig ResultField;
        [XmlElement("result")]
        public FpolicyScopeConfig Result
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
