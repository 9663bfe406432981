namespace GaldaLor.Filer.Vserver.Perf
{
	using System = global::System;
	//Obtains performance instance data for the specified object. Clients specify the names of the counters for which they require instance data.
	[System.Xml.Serialization.XmlRoot("perf-object-get-instances")]
	public partial class PerfObjectGetInstances : NaApi<PerfObjectGetInstancesResult>
	{
		private string[] CountersField;
		private string FilterDataField;
		private string[] InstanceUuidsField;
		private string[] InstancesField;
		private string ObjectnameField;
		private string PrivilegeLevelField;
		///<summary>
		///A list of counters to obtain instance data.
		/// </summary>
		[System.Xml.Serialization.XmlArrayItem("counter")]
		[System.Xml.Serialization.XmlArray("counters")]
		public string[] Counters
		{
			get { return CountersField; }
			// A null array leaves the counters element out. An empty array is still written, as an
			// empty element.
			set { CountersField = value; }
		}

		///<summary>
		///Only data those instances that match this filter data will be
		///returned.
		/// </summary>
		[System.Xml.Serialization.XmlElement("filter-data")]
		public string FilterData
		{
			get { return FilterDataField; }
			set { FilterDataField = value; }
		}

		///<summary>
		///A list of instance uuids to obtain instance data. Either set
		///instances or instance-uuids, but not both. Default is all
		///instances.
		/// </summary>
		[System.Xml.Serialization.XmlArray("instance-uuids")]
		[System.Xml.Serialization.XmlArrayItem("instance-uuid")]
		public string[] InstanceUuids
		{
			get { return InstanceUuidsField; }
			// Set either this or Instances, never both, and keep the other null. An empty array is
			// still written as an empty wrapper. When both are null, all instances are returned.
			set { InstanceUuidsField = value; }
		}

		///<summary>
		///A list of instances to obtain instance data. Either set instances
		///or instance-uuids, but not both. Default is all instances.
		/// </summary>
		[System.Xml.Serialization.XmlArray("instances")]
		[System.Xml.Serialization.XmlArrayItem("instance")]
		public string[] Instances
		{
			get { return InstancesField; }
			set { InstancesField = value; }
		}

		///<summary>
		///The name of the object.
		/// </summary>
		[System.Xml.Serialization.XmlElement("objectname")]
		public string Objectname
		{
			get { return ObjectnameField; }
			set { ObjectnameField = value; }
		}

		///<summary>
		///The privilege level that impacts the visibility of the counter in
		///the counter list. The default privilege level is "user".
		/// </summary>
		[System.Xml.Serialization.XmlElement("privilege-level")]
		public string PrivilegeLevel
		{
			get { return PrivilegeLevelField; }
			// This level decides which counters are visible. If it is null, the element is omitted
			// and "user" applies.
			set { PrivilegeLevelField = value; }
		}
	}

	[System.Xml.Serialization.XmlRoot("results")]
	public partial class PerfObjectGetInstancesResult : ApiResult
	{
		private InstanceData[] InstancesField;
		private string TimestampField;
		///<summary>
		///A list of instances of an object and counter data for each
		///instance.
		/// </summary>
		[System.Xml.Serialization.XmlArray("instances")]
		[System.Xml.Serialization.XmlArrayItem("instance-data")]
		public InstanceData[] Instances
		{
			get { return InstancesField; }
			// This binds to "instances" just as the request's Instances does. Here the items are
			// InstanceData objects, not strings.
			set { InstancesField = value; }
		}

		///<summary>
		///The timestamp of when the data was collected for all counter
		///values.
		/// </summary>
		[System.Xml.Serialization.XmlElement("timestamp")]
		public string Timestamp
		{
			get { return TimestampField; }
			// One timestamp covers every counter value in this reply. It is kept as a string and
			// not parsed.
			set { TimestampField = value; }
		}
	}

}
