namespace GaldaLor.Filer.Vserver.Perf
{
	using System = global::System;
	//Returns information about all the counters in the specified object.
	[System.Xml.Serialization.XmlRoot("perf-object-counter-list-info")]
	public partial class PerfObjectCounterListInfo : NaApi<PerfObjectCounterListInfoResult>
	{
		private string ObjectnameField;
		///<summary>
		///Name of the performance object.
		/// </summary>
		[System.Xml.Serialization.XmlElement("objectname")]
		public string Objectname
		{
			get { return ObjectnameField; }
			// Use the same object name that PerfObjectGetInstances takes, so this reveals which
			// counter names that call accepts.
			set { ObjectnameField = value; }
		}
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class PerfObjectCounterListInfoResult : ApiResult
	{
		private CounterInfo[] CountersField;
		///<summary>
		///A list of counters in the object identified by objectname.
		/// </summary>
		[System.Xml.Serialization.XmlArray("counters")]
		[System.Xml.Serialization.XmlArrayItem("counter-info")]
		public CounterInfo[] Counters
		{
			get { return CountersField; }
			// This is null when the reply has no counters element.
			set { CountersField = value; }
		}
	}

}
