/*
 * Result for AggrVerifyListInfo: XmlSerializer fills VerifyDetails with one VerifyDetailInfo per
 * verify-detail-info child of verify-details. If the wrapper is absent, the array stays null
 * rather than empty.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class AggrVerifyListInfoResult : ApiResult
    {
    
        private VerifyDetailInfo[] VerifyDetailsField;

        [XmlArrayAttribute("verify-details", Order=15)]
        [XmlArrayItemAttribute("verify-detail-info", IsNullable=false)]
        public VerifyDetailInfo[] VerifyDetails {
            get {
                return this.VerifyDetailsField;
            }
            set {
                this.VerifyDetailsField = value;
            }
        }
    }
}
