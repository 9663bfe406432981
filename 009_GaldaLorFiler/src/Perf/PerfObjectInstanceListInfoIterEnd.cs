namespace GaldaLor.Filer.Perf {
    
    /// <summary>
    /// End an iteration series sourced by
    /// perf-object-instance-list-info-iter-start. The 'tag' input
    /// should have the value returned by
    /// perf-object-instance-list-info-iter-start.
    /// 
    /// </summary>
    /// <param name="Tag">
    /// Tag returned from a prior call to
    /// perf-object-instance-list-info-iter-start.
    /// 
    /// </param>
    [global::System.Xml.Serialization.XmlRootAttribute("perf-object-instance-list-info-iter-end")]
    public partial class PerfObjectInstanceListInfoIterEnd : global::GaldaLor.NaApi<global::GaldaLor.Filer.Perf.PerfObjectInstanceListInfoIterEndResult> {
        private string TagField;
        /// <summary>
        /// Must be the tag returned by perf-object-instance-list-info-iter-start. Ending the series
        /// with it closes that iteration.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                this.TagField = value;
            }
        }
    }
}
