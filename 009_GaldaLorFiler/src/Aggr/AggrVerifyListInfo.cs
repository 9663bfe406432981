/*
 * Request sent as aggr-verify-list-info and bound to AggrVerifyListInfoResult by its NaApi
 * argument. Its one field names the aggregate, and a null name is left out of the XML.
 */
using System.Xml.Serialization;
using GaldaLor;
namespace GaldaLor.Filer.Aggr
{
    [XmlRootAttribute("aggr-verify-list-info", Namespace="", IsNullable=false)]
    public partial class AggrVerifyListInfo : NaApi<AggrVerifyListInfoResult>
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
