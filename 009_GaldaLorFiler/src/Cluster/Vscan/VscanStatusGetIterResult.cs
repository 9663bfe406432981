using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Vscan
{
	[XmlRoot("results")]
	public partial class VscanStatusGetIterResult : ApiResult
	{
		private VscanStatusInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		/// List of attributes.
		/// </summary>
		[XmlArray(@"attributes-list"), XmlArrayItem(@"vscan-status-info")]
		public VscanStatusInfo[] AttributesList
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
			// Pass back unchanged as Tag of the next VscanStatusGetIter call.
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
