/*
 * Defines the dashboard-alarm-threshold-modify request and its empty results reply for
 * XmlSerializer. The request carries threshold values, units and a metric-type selector as
 * strings, plus two optional settings, each gated by a Specified companion raised in its setter.
 * The result class adds no members.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Dashboard {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("dashboard-alarm-threshold-modify")]
	public partial class DashboardAlarmThresholdModify : GaldaLor.NaApi<DashboardAlarmThresholdModifyResult> {
		/// <summary>
		/// Held as a string, so this class does no numeric parsing or range checking. Whatever text
		/// is assigned is sent as-is; null omits the element.
		/// </summary>
		private string CriticalThresholdField;
		private string DashboardMetricTypeField;
		private bool? IsUserNotificationEnabledField;
		/// <summary>
		/// Set to true by the IsUserNotificationEnabled setter, including when null is assigned. It
		/// is never cleared in this class.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsUserNotificationEnabledSpecified;
		private int? PollingIntervalField;
		/// <summary>
		/// Gates polling-interval. The PollingInterval setter raises it, so clear it directly to
		/// leave the element out.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PollingIntervalSpecified;
		/// <summary>
		/// Plain string, as are CriticalThreshold and WarningThreshold; none of them is tied to the
		/// others in this class.
		/// </summary>
		private string ThresholdUnitsField;
		private string WarningThresholdField;
		[System.Xml.Serialization.XmlElementAttribute("critical-threshold")]
		public string CriticalThreshold {
			get {
				return this.CriticalThresholdField;
			}
			set {
				this.CriticalThresholdField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("dashboard-metric-type")]
		public string DashboardMetricType {
			get {
				return this.DashboardMetricTypeField;
			}
			set {
				this.DashboardMetricTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("is-user-notification-enabled")]
		public bool? IsUserNotificationEnabled {
			get {
				return this.IsUserNotificationEnabledField;
			}
			set {
				this.IsUserNotificationEnabledField = value;
			this.IsUserNotificationEnabledSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("polling-interval")]
		public int? PollingInterval {
			get {
				return this.PollingIntervalField;
			}
			set {
				this.PollingIntervalField = value;
			this.PollingIntervalSpecified = true;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("threshold-units")]
		public string ThresholdUnits {
			get {
				return this.ThresholdUnitsField;
			}
			set {
				this.ThresholdUnitsField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("warning-threshold")]
		public string WarningThreshold {
			get {
				return this.WarningThresholdField;
			}
			set {
				this.WarningThresholdField = value;
			}
		}
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DashboardAlarmThresholdModify() { }
		#endregion
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class DashboardAlarmThresholdModifyResult : GaldaLor.ApiResult {
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DashboardAlarmThresholdModifyResult() { }
		#endregion
	}
}
