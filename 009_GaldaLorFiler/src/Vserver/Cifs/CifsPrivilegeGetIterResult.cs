using System.Xml.Serialization;
using System;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Cifs
{
	[XmlRoot("results")]
	public partial class CifsPrivilegeGetIterResult : ApiResult
	{
		private CifsPrivilege[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		/// Attribute representing cifs privileges.
		/// </summary>
		[XmlArray(@"attributes-list"), XmlArrayItem(@"cifs-privilege")]
		public CifsPrivilege[] AttributesList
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
			// Pass back unchanged as the tag of the next get-iter request to fetch the following
			// portion.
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
