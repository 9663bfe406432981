namespace GaldaLor.Filer.Cluster.Job {
    using global::System.Xml.Serialization;

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class JobScheduleIntervalCreateResult : GaldaLor.ApiResult {
        private GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo ResultField;
        /// <summary>
        /// Result is typed as JobScheduleIntervalInfo and stays null when the response carries no
        /// "result" element.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("result")]
        public GaldaLor.Filer.Cluster.Job.JobScheduleIntervalInfo Result {
            get {
                return this.ResultField;
            }
            set {
                this.ResultField = value;
            }
        }
    }
}
