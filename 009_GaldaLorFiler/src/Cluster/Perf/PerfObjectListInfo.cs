namespace GaldaLor.Filer.Cluster.Perf {
    using global::System.Xml.Serialization;
    /// <summary>
    /// This API returns the list of objects supported by the Performance
    /// Management Subsystem.
    /// </summary>
    [XmlRoot("perf-object-list-info")]
    public partial class PerfObjectListInfo : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Perf.PerfObjectListInfoResult> {
        private string FilterDataField;
        /// <summary>
        /// String of the format &lt;filter_name&gt;=&lt;filter_value&gt;[,..] where
        /// filters are used to fetch the list of objects, based on the
        /// data interface used to collect the counter data of these objects.
        ///
        ///   <p>Valid Filter Names are - data.  The expected values for "data"
        ///   are either "zephyr-zapi" or "ems".</p>
        /// </summary>
        [XmlElement("filter-data")]
        public string FilterData {
            // Filters take the form name=value and are separated by commas. For example,
            // "data=ems" lists only objects collected through ems. Only the filter name data is
            // valid.
            get {
                return this.FilterDataField;
            }
            set {
                this.FilterDataField = value;
            }
        }
    }
}
