/*
 * Reply shape whose snapshot-schedules wrapper of snapvault-primary-snapshot-schedule-info items
 * is read into an array. The array is null when the wrapper is absent and empty when it has no
 * items.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class SnapvaultPrimarySnapshotScheduleListInfoResult : ApiResult
	{
		private GaldaLor.Filer.Snapvault.SnapvaultPrimarySnapshotScheduleInfo[] SnapshotSchedulesField;
		
		[global::System.Xml.Serialization.XmlArrayAttribute("snapshot-schedules")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("snapvault-primary-snapshot-schedule-info")]
		public GaldaLor.Filer.Snapvault.SnapvaultPrimarySnapshotScheduleInfo[] SnapshotSchedules
		{
			get { return this.SnapshotSchedulesField; }
			set { this.SnapshotSchedulesField = value; }
		}
	}
}
