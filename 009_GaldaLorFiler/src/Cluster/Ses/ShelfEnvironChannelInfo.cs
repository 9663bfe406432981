/*
 * Environment-channel record for a node. It holds the channel name, monitor and failure flags, a
 * shelf count, and two nested lists: shelf address maps and shelf details.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Ses {
	[XmlRoot("shelf-environ-channel-info")]
	public class ShelfEnvironChannelInfo : NaSerializable {
		[XmlElement("channel-name")]
		public string ChannelName { get; set; }
		[XmlElement("is-channel-monitor-enabled")]
		public bool? IsChannelMonitorEnabled { get; set; }
		[XmlElement("is-shelf-channel-failure")]
		public bool? IsShelfChannelFailure { get; set; }
		[XmlElement("node-name")]
		public string NodeName { get; set; }
		/// <summary>
		/// Each array element becomes an item element inside its wrapper. A null array writes no
		/// wrapper at all.
		/// </summary>
		[XmlArray("shelf-environ-channel-address"), XmlArrayItem("shelf-environ-channel-address-map")]
		public ShelfEnvironChannelAddressMap[] ShelfEnvironChannelAddress { get; set; }
		[XmlArray("shelf-environ-shelf-list"), XmlArrayItem("shelf-environ-shelf-info")]
		public ShelfEnvironShelfInfo[] ShelfEnvironShelfList { get; set; }
		[XmlElement("shelves-present")]
		public int? ShelvesPresent { get; set; }
	}
}
