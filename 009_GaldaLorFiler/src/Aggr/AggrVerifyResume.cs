/*
 * Request sent as aggr-verify-resume with a single aggregate child, bound to
 * AggrVerifyResumeResult through NaApi. This class does not check the name.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("aggr-verify-resume", Namespace="", IsNullable=false)]
    public partial class AggrVerifyResume : NaApi<AggrVerifyResumeResult>
    {
    
        private string AggregateField;
    
        [XmlElementAttribute("aggregate", Order=0)]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
    }
}
