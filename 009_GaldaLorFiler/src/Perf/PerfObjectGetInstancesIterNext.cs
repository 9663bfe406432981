/*
 * Request that XmlSerializer writes as a perf-object-get-instances-iter-next element with a tag
 * and an optional maximum. The NaApi generic argument pairs it with
 * PerfObjectGetInstancesIterNextResult.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Perf
{
	[global::System.Xml.Serialization.XmlRootAttribute("perf-object-get-instances-iter-next")]
	public partial class PerfObjectGetInstancesIterNext : NaApi <GaldaLor.Filer.Perf.PerfObjectGetInstancesIterNextResult >
	{
		/// <summary>
		/// Held as int?, where the quota request uses long?, and it has no Specified flag.
		/// </summary>
		private Nullable<int> MaximumField;
		private string TagField;
		
		[global::System.Xml.Serialization.XmlElementAttribute("maximum")]
		public Nullable<int> Maximum	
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
