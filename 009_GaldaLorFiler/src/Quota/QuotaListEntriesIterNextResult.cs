/*
 * Reply shape for quota-entry iteration: a results element with a quota-entries wrapper of
 * quota-entry items and a records count, both left null when their elements are missing.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class QuotaListEntriesIterNextResult : ApiResult
	{
		private GaldaLor.Filer.Quota.QuotaEntry[] QuotaEntriesField;
		/// <summary>
		/// Held as long?, where the perf result uses int?, so counts above 2147483647 still fit.
		/// </summary>
		private Nullable<long> RecordsField;
		
		[global::System.Xml.Serialization.XmlArrayAttribute("quota-entries")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("quota-entry")]
		public GaldaLor.Filer.Quota.QuotaEntry[] QuotaEntries
		{
			get { return this.QuotaEntriesField; }
			set { this.QuotaEntriesField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("records")]
		public Nullable<long> Records	
		{
			get { return this.RecordsField; }
			set { this.RecordsField = value; }
		}
	}
}
