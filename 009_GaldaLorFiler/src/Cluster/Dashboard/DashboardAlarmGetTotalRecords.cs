using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Dashboard {
    /// <summary>
    /// Return the count of alarms
    /// </summary>
    [XmlRoot("dashboard-alarm-get-total-records")]
    public class DashboardAlarmGetTotalRecords : NaApi<DashboardAlarmGetTotalRecordsResult>
    {
    }

    [XmlRoot("results")]
    public partial class DashboardAlarmGetTotalRecordsResult : ApiResult
    {
        private global::System.Nullable<decimal> CountField;

        #region Properties
        /// <summary>
        /// <para>
        /// Alarm count for the dashboard API
        /// </para>
        /// </summary>
        [XmlElement("count")]
        public global::System.Nullable<decimal> Count
        {
            // The request class adds no properties of its own. The count comes back as a nullable
            // decimal, not an integer type.
            get { return CountField; }
            set { CountField = value; }
        }
        #endregion

    }
}
