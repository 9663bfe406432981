namespace GaldaLor.Filer.Cluster.Aggr {
    
    /// <summary>
    /// Stop a verification operation on the specified aggregate.
    /// 
    /// </summary>
    /// <param name="Aggregate">
    /// Aggregate on which to terminate a verification process.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("aggr-verify-stop")]
    public partial class AggrVerifyStop : global::GaldaLor.NaApi<global::GaldaLor.Filer.Cluster.Aggr.AggrVerifyStopResult> {
        private string AggregateField;
        /// <summary>
        /// Names the aggregate whose running verification is to be stopped. The matching result
        /// type declares no fields, so success carries no data back.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("aggregate")]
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
