/*
 * Request written as a quota-list-entries-iter-next element with a tag and an optional maximum.
 * The NaApi argument pairs it with QuotaListEntriesIterNextResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Quota
{
	[global::System.Xml.Serialization.XmlRootAttribute("quota-list-entries-iter-next")]
	public partial class QuotaListEntriesIterNext : NaApi <GaldaLor.Filer.Quota.QuotaListEntriesIterNextResult >
	{
		/// <summary>
		/// Held as long?, not int? as in the perf request, and it has no Specified flag.
		/// </summary>
		private Nullable<long> MaximumField;
		private string TagField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("maximum")]
		public Nullable<long> Maximum	
		{
			get { return this.MaximumField; }
			set { this.MaximumField = value; }
		}
		
		[global::System.Xml.Serialization.XmlElementAttribute("tag")]
		public string Tag
		{
			get { return this.TagField; }
			set { this.TagField = value; }
		}
	}
}
