/*
 * Request for aggr-verify-suspend with one aggregate parameter. A null Aggregate is left out of
 * the XML, and the reply type is AggrVerifySuspendResult.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Aggr {
    [XmlRoot("aggr-verify-suspend")]
    public partial class AggrVerifySuspend : NaApi<AggrVerifySuspendResult> {
        private string AggregateField;
        [XmlElement("aggregate")]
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
