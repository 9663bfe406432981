/*
 * Parameterless request whose result carries one count element, deserialized into a nullable
 * decimal.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Dashboard {
	[XmlRoot("dashboard-alarm-threshold-get-total-records")]
	public class DashboardAlarmThresholdGetTotalRecords : NaApi<DashboardAlarmThresholdGetTotalRecordsResult> {

		public DashboardAlarmThresholdGetTotalRecords() {
		}
	}

	/// <summary>
	///Total number of entries in the dashboard_alarm_threshold table.
	///</summary>
	[XmlRoot("results")]
	public partial class DashboardAlarmThresholdGetTotalRecordsResult : ApiResult {
		/// <summary>
		/// Stays null when the reply has no count element, which tells a missing total apart from a
		/// zero one.
		/// </summary>
		private Nullable<decimal> CountField;
		[XmlElement("count")]
		public Nullable<decimal> Count {
			get { return this.CountField; }
			set { this.CountField = value; }
		}

	}

} // end namespace
