namespace GaldaLor.Filer.Cluster.Perf {
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("instance-data")]
	public partial class InstanceData : NaSerializable {
		private AggregationData AggregationField;
		private CounterData[] CountersField;
		private string NameField;
		private string UuidField;
		/// <summary>
		/// Attribute:aggregation
		/// <para>
		/// Aggregation information.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("aggregation")]	
		public AggregationData Aggregation {
			// Null when the instance data carries no aggregation element.
			get { return this.AggregationField; }
			set { this.AggregationField = value; }
		}
		
		/// <summary>
		/// Attribute:counters
		/// <para>
		/// Counter data.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("counters")]	
		[System.Xml.Serialization.XmlArrayItem("counter-data")]	
		public CounterData[] Counters {
			// Only counter-data items are read. A missing counters element leaves null rather than
			// an empty array.
			get { return this.CountersField; }
			set { this.CountersField = value; }
		}
		
		/// <summary>
		/// Attribute:name
		/// <para>
		/// Instance name.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("name")]	
		public string Name {
			get { return this.NameField; }
			set { this.NameField = value;}
		}
		
		/// <summary>
		/// Attribute:uuid
		/// <para>
		/// The universally unique ID of this instance.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("uuid")]	
		public string Uuid {
			// Kept as a string, and no format check is made here.
			get { return this.UuidField; }
			set { this.UuidField = value;}
		}
	}
}
