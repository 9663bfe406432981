using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Volume
{
	[XmlRoot("results")]
	public partial class VolumeMoveTargetAggrGetIterResult : ApiResult
	{
		private VolumeMoveTargetAggrInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		/// List of attributes.
		/// </summary>
		[XmlArray(@"attributes-list"), XmlArrayItem(@"volume-move-target-aggr-info")]
		public VolumeMoveTargetAggrInfo[] AttributesList
		{
			// Can be null; check before iterating.
			get { return this.AttributesListField; }
			set { this.AttributesListField = value; }
		}

		/// <summary>
		/// Tag for the next portion of records.
		/// </summary>
		[XmlElement(@"next-tag")]
		public string NextTag
		{
			// Pass back unchanged as Tag of the next VolumeMoveTargetAggrGetIter call.
			get { return this.NextTagField; }
			set { this.NextTagField = value; }
		}

		/// <summary>
		/// Number of records returned.
		/// </summary>
		[XmlElement(@"num-records")]
		public Nullable<long> NumRecords
		{
			// Null means num-records was not supplied.
			get { return this.NumRecordsField; }
			set { this.NumRecordsField = value; }
		}
	}
}
