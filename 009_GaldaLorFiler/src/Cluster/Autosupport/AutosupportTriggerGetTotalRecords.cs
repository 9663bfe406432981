namespace GaldaLor.Filer.Cluster.Autosupport {
    using System;
    using global::System.Xml.Serialization;

    /// <summary>
    /// Returns the total number of rules in this system.
    /// </summary>

    [XmlRoot("autosupport-trigger-get-total-records")]
    public class AutosupportTriggerGetTotalRecords : global::GaldaLor.NaApi<AutosupportTriggerGetTotalRecordsResult>
    {

        /// <summary>
        /// No parameters, so the request is just the root element.
        /// </summary>
        public AutosupportTriggerGetTotalRecords()
        {
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="AutosupportTriggerGetTotalRecords"/> API.
    /// </summary>

    [XmlRoot("results")]
    public partial class AutosupportTriggerGetTotalRecordsResult : global::GaldaLor.ApiResult
    {
        private decimal? CountField;

        /// <summary>
        /// Type: number. Returns the total number of all autosupport triggers on this system. This element will be returned if there are no failures.
        /// </summary>
        
        [XmlElement("count")]
        public decimal? Count {
            get { return CountField; }
            // Returned only when the call succeeds, so null means no count came back, not zero
            // triggers.
            set { CountField = value; }
        }
    }
}
