/*
 * Request written as a snapvault-primary-snapshot-schedule-list-info element with a single
 * volume-name string. The NaApi generic argument pairs it with
 * SnapvaultPrimarySnapshotScheduleListInfoResult.
 */
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
	[global::System.Xml.Serialization.XmlRootAttribute("snapvault-primary-snapshot-schedule-list-info")]
	public partial class SnapvaultPrimarySnapshotScheduleListInfo : NaApi <GaldaLor.Filer.Snapvault.SnapvaultPrimarySnapshotScheduleListInfoResult >
	{
		private string VolumeNameField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("volume-name")]
		public string VolumeName
		{
			get { return this.VolumeNameField; }
			set { this.VolumeNameField = value; }
		}
	}
}
