using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vserver
{
	////
	// Aggregate information of a Vserver type.
	[XmlRoot("vserver-aggr-info")]
	public partial class VserverAggrInfo
		: GaldaLor.NaSerializable
	{
		private decimal AggrAvailsizeField;
		private string AggrNameField;
		////
		// Size available for volume creation in KBytes
		//
		// This is an optional element.

		[XmlElement("aggr-availsize")]
		public decimal AggrAvailsize {
			// The unit is KBytes, so 1048576 means 1 GiB available.
			get { return this.AggrAvailsizeField; }
			set { this.AggrAvailsizeField = value; }
		}
		
		////
		// Name of the aggregate.

		[XmlElement("aggr-name")]
		public string AggrName {
			get { return this.AggrNameField; }
			set { this.AggrNameField = value; }
		}
	}
}
