namespace GaldaLor.Filer.Vserver.Perf
{
	//Returns information about all the counters in the specified object.
	[global::System.Xml.Serialization.XmlRoot("perf-object-counter-list-info")]
	public partial class PerfObjectCounterListInfo : NaApi<PerfObjectCounterListInfoResult>
	{
		private string ObjectnameField;
		///<summary>
		///Name of the performance object.
		/// </summary>
		[global::System.Xml.Serialization.XmlElement("objectname")]
		public string Objectname
		{
			get { return ObjectnameField; }
			// Use the same object name that PerfObjectGetInstances takes, so this reveals which
			// counter names that call accepts.
			set { ObjectnameField = value; }
		}
	}

	[global::System.Xml.Serialization.XmlRoot("results")]
	public partial class PerfObjectCounterListInfoResult : ApiResult
	{
		private CounterInfo[] CountersField;
		///<summary>
		///A list of counters in the object identified by objectname.
		/// </summary>
		[global::System.Xml.Serialization.XmlArray("counters")]
		[global::System.Xml.Serialization.XmlArrayItem("counter-info")]
		public CounterInfo[] Counters
		{
			get { return CountersField; }
			// This is null when the reply has no counters element.
			set { CountersField = value; }
		}
	}

}
