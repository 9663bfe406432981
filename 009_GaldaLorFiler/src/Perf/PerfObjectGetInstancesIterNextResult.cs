/*
 * Reply shape for perf instance iteration: a results element whose instances wrapper holds
 * instance-data items, plus a records count.
 */
using System;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Perf
{ 
	[global::System.Xml.Serialization.XmlRootAttribute("results")]
	public partial class PerfObjectGetInstancesIterNextResult : ApiResult
	{
		private GaldaLor.Filer.Perf.InstanceData[] InstancesField;
		private Nullable<int> RecordsField;
		
		/// <summary>
		/// Null when the instances wrapper is absent, and an empty array when the wrapper is
		/// present with no items.
		/// </summary>
		[global::System.Xml.Serialization.XmlArrayAttribute("instances")]
		[global::System.Xml.Serialization.XmlArrayItemAttribute("instance-data")]
		public GaldaLor.Filer.Perf.InstanceData[] Instances
		{
			get { return this.InstancesField; }
			set { this.InstancesField = value; }
		}

		[global::System.Xml.Serialization.XmlElementAttribute("records")]
		public Nullable<int> Records	
		{
			get { return this.RecordsField; }
			set { this.RecordsField = value; }
		}

	}
}
