/*
 * Receives the reply to net-arp-get-iter as an array of NetArpInfo records plus next-tag and
 * num-records.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("results")]
	public partial class NetArpGetIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Each net-arp-info child inside attributes-list becomes one element, in document order. A
		/// missing wrapper gives null, not an empty array.
		/// </summary>
		private GaldaLor.Filer.Cluster.Net.NetArpInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// This count and AttributesList are read separately, so nothing here checks that they
		/// agree.
		/// </summary>
		private Nullable<Int64> NumRecordsField;
		/// <summary>
		/// The AttributesList element.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("net-arp-info")]
		public GaldaLor.Filer.Cluster.Net.NetArpInfo[] AttributesList
		{
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}
		/// <summary>
		/// The NextTag element.
		/// </summary>
		[XmlElement("next-tag")]
		public string NextTag
		{
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}
		/// <summary>
		/// The NumRecords element.
		/// </summary>
		[XmlElement("num-records")]
		public Nullable<Int64> NumRecords
		{
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}
}
