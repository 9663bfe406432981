/*
 * Holds a cifs-local-group-members query reply: the returned items, a next-tag string and a record
 * count. The items sit as cifs-local-group-members elements inside an attributes-list wrapper.
 */
namespace GaldaLor.Filer.Cluster.Cifs {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("results")]
	public partial class CifsLocalGroupMembersGetIterResult : ApiResult {
		private CifsLocalGroupMembers[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		/// <summary>
		/// Without an attributes-list element in the reply this array stays null, so check it
		/// before looping.
		/// </summary>
		[XmlArray("attributes-list")]
		[XmlArrayItem("cifs-local-group-members")]
		public CifsLocalGroupMembers[] AttributesList {
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}

		[XmlElement("next-tag")]
		public string NextTag {
			get { return NextTagField; }
			set { NextTagField = value; }
		}

		[XmlElement("num-records")]
		public Nullable<long> NumRecords {
			get { return NumRecordsField; }
			set { NumRecordsField = value; }
		}
	}
}
