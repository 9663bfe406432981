/*
 * Defines the dashboard-alarm-threshold-get request and its results reply for XmlSerializer. The
 * request selects a metric by its dashboard-metric-type string and may include a
 * desired-attributes element typed as DashboardAlarmThresholdInfo. The reply returns one
 * attributes element of that same type.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Dashboard {
	using System = global::System;
	[System.Xml.Serialization.XmlRootAttribute("dashboard-alarm-threshold-get")]
	public partial class DashboardAlarmThresholdGet : GaldaLor.NaApi<DashboardAlarmThresholdGetResult>
	{
		/// <summary>
		/// String selector written as dashboard-metric-type; left out while null.
		/// </summary>
		private string DashboardMetricTypeField;
		/// <summary>
		/// Same DashboardAlarmThresholdInfo type as the reply's Attributes.
		/// </summary>
		private DashboardAlarmThresholdInfo DesiredAttributesField;
		
		[System.Xml.Serialization.XmlElementAttribute("dashboard-metric-type")]
		public string DashboardMetricType {
			get {
				return this.DashboardMetricTypeField;
			}
			set {
				this.DashboardMetricTypeField = value;
			}
		}
		
		[System.Xml.Serialization.XmlElementAttribute("desired-attributes")]
		public DashboardAlarmThresholdInfo DesiredAttributes {
			get {
				return this.DesiredAttributesField;
			}
			set {
				this.DesiredAttributesField = value;
			}
		}
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DashboardAlarmThresholdGet() { }
		#endregion
	}
	
	[System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class DashboardAlarmThresholdGetResult : GaldaLor.ApiResult {
        /// <summary>
        /// One object, not a list. It stays null when the reply has no attributes element.
        /// </summary>
        private DashboardAlarmThresholdInfo AttributesField;
        [System.Xml.Serialization.XmlElementAttribute("attributes")]
        public DashboardAlarmThresholdInfo Attributes {
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
		#region XML serializer specific members
		/// <summary>
		/// Do not delete these members. They are needed by XmlSerializer.
		/// </summary>
		public DashboardAlarmThresholdGetResult() { }
		#endregion
	}
}
