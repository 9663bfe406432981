namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;

    /// <summary>
    /// Resumes the process of scanning a mirrored aggregate for block-by-block discrepancies between the two plexes in the mirror. The process continues from the point that it was last stopped by a <code>aggr-verify-undo</code> request.
    /// </summary>

    [XmlRoot("aggr-verify-resume")]
    public partial class AggrVerifyResume : global::GaldaLor.NaApi<AggrVerifyResumeResult>
    {
        private string AggregateField;

        /// <summary>
        /// Name of aggregate whose mirror verification is to be resumed.
        /// </summary>
        
        [XmlElement("aggregate")]
        public string Aggregate {
            get { return AggregateField; }
            // Continues from where a prior aggr-verify-undo stopped, so it applies to a mirrored
            // aggregate whose verification was halted.
            set { AggregateField = value; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="AggrVerifyResume"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class AggrVerifyResumeResult : global::GaldaLor.ApiResult
    {
    }
}
