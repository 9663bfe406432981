/*
 * Result type of VscanOnAccessPolicyCreate, whose only value is one VscanOnAccessPolicyInfo read
 * from the result element. It stays null when the reply has none.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Vserver.Vscan
{
    [XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class VscanOnAccessPolicyCreateResult : ApiResult
    {
    
        private VscanOnAccessPolicyInfo ResultField;
    

        [XmlElementAttribute("result", Order=15)]
        public VscanOnAccessPolicyInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }   
}
