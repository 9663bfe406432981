/*
 * Receives the reply to snapshot policy get-iter as an array of SnapshotPolicyInfo records with
 * next-tag and num-records.
 */
using System;
using System.Xml.Serialization;
using System.Xml.Schema;

namespace GaldaLor.Filer.Cluster.Snapshot
{
	[XmlRoot("results")]
	public partial class SnapshotPolicyGetIterResult : GaldaLor.ApiResult
	{
		/// <summary>
		/// One element per snapshot-policy-info child of attributes-list, kept in reply order; null
		/// when the wrapper is absent.
		/// </summary>
		private GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyInfo[] AttributesListField;
		private string NextTagField;
		/// <summary>
		/// There is no Specified flag, so when num-records is missing this count remains null.
		/// </summary>
		private Nullable<Int64> NumRecordsField;
		/// <summary>
		/// The AttributesList element.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("snapshot-policy-info")]
		public GaldaLor.Filer.Cluster.Snapshot.SnapshotPolicyInfo[] AttributesList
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
