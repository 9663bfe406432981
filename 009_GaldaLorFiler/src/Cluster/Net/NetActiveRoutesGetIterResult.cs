/*
 * Receives the reply to net-active-routes-get-iter: the returned NetActiveRoutesInfo records, a
 * next-tag string and a record count.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Net
{
	[XmlRoot("results")]
	public partial class NetActiveRoutesGetIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// Read from an attributes-list wrapper with one net-active-routes-info child per record.
		/// It stays null when the wrapper is missing and becomes an empty array when the wrapper
		/// has no children.
		/// </summary>
		private GaldaLor.Filer.Cluster.Net.NetActiveRoutesInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// There is no Specified flag, so a reply without num-records leaves this null, which is
		/// not the same as 0.
		/// </summary>
		private Nullable<Int64> NumRecordsField;
		/// <summary>
		/// The AttributesList element.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("net-active-routes-info")]
		public GaldaLor.Filer.Cluster.Net.NetActiveRoutesInfo[] AttributesList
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
