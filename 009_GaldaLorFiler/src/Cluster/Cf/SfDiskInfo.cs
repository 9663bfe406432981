/*
 * Describes one disk as three strings, the cluster name, uid and name, which XmlSerializer reads
 * from or writes to an sf-disk-info element, leaving out any that are null.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf
{
	[XmlRoot("sf-disk-info")]
	public partial class SfDiskInfo : NaSerializable
	{
		private string DiskClusterNameField;
		private string DiskUidField;
		private string NameField;
		[XmlElement("disk-cluster-name")]
		public string DiskClusterName
		{
			get { return this.DiskClusterNameField; }
			set { this.DiskClusterNameField = value; }
		}

		[XmlElement("disk-uid")]
		public string DiskUid
		{
			get { return this.DiskUidField; }
			set { this.DiskUidField = value; }
		}

		[XmlElement("name")]
		public string Name
		{
			get { return this.NameField; }
			set { this.NameField = value; }
		}
	}
}
