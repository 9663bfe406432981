/*
 * Request and result pair for a paged fpolicy policy status query, using FpolicyPolicyStatusInfo
 * as the type of the filter, the requested-fields template and each returned record. The request
 * carries query, desired-attributes, max-records and tag; the result carries attributes-list,
 * next-tag and num-records.
 */
using System;
using System.Xml;
using System.Xml.Serialization;
using GaldaLor.Filer;

namespace GaldaLor.Filer.Vserver.Fpolicy
{
	[XmlRoot("fpolicy-policy-status-get-iter")]
	public partial class FpolicyPolicyStatusGetIter : NaApi<FpolicyPolicyStatusGetIterResult>
	{
		private FpolicyPolicyStatusInfo DesiredAttributesField;
		private Nullable<long> MaxRecordsField;
		/// <summary>
		/// False until MaxRecords is assigned, so max-records is left out of a fresh request.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private FpolicyPolicyStatusInfo QueryField;
		private string TagField;
		[XmlElement("desired-attributes")]
		public FpolicyPolicyStatusInfo DesiredAttributes 
		{
			get { return DesiredAttributesField; }
			set { DesiredAttributesField = value; }
		}
		
		[XmlElement("max-records")]
		public Nullable<long> MaxRecords 
		{
			get { return MaxRecordsField; }
			set { MaxRecordsField = value; MaxRecordsSpecified = true; }
		}
		
		[XmlElement("query")]
		public FpolicyPolicyStatusInfo Query 
		{
			get { return QueryField; }
			set { QueryField = value; }
		}
		
		[XmlElement("tag")]
		public string Tag 
		{
			get { return TagField; }
			set { TagField = value; }
		}
	}
	
	[XmlRoot("results")]
	public partial class FpolicyPolicyStatusGetIterResult : ApiResult
	{
		/// <summary>
		/// Each record arrives as an fpolicy-policy-status-info child of attributes-list; a
		/// response without that wrapper leaves the array null rather than empty.
		/// </summary>
		private FpolicyPolicyStatusInfo[] AttributesListField;
		private string NextTagField;
		private Nullable<long> NumRecordsField;
		[XmlArray("attributes-list")]
		[XmlArrayItem("fpolicy-policy-status-info")]
		public FpolicyPolicyStatusInfo[] AttributesList 
		{
			get { return AttributesListField; }
			set { AttributesListField = value; }
		}
		
		[XmlElement("next-tag")]
		public string NextTag 
		{
			get { return NextTagField; }
			set { NextTagField = value; }
		}
		
		[XmlElement("num-records")]
		public Nullable<long> NumRecords 
		{
			get { return NumRecordsField; }
			set { NumRecordsField = value; }
		}
	}
}
