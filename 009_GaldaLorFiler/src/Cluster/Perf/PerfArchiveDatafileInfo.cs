namespace GaldaLor.Filer.Cluster.Perf {
	using System = global::System;
	[System.Xml.Serialization.XmlRoot("perf-archive-datafile-info")]
	public partial class PerfArchiveDatafileInfo : NaSerializable {
		private long? DurationField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DurationSpecified;
		private string[] FilenamesField;
		private long? IndexField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IndexSpecified;
		private string MaxPeriodField;
		private decimal SizeField;
		private string StateField;
		private int TimestampField;
		/// <summary>
		/// Attribute:duration
		/// <para>
		/// Duration.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("duration")]	
		public long? Duration {
			get { return this.DurationField; }
			set { this.DurationField = value; this.DurationSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:filenames
		/// <para>
		/// File name list.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlArray("filenames")]	
		[System.Xml.Serialization.XmlArrayItem("filename")]	
		public string[] Filenames {
			// A missing filenames element leaves null, and each name must sit in a filename item.
			get { return this.FilenamesField; }
			set { this.FilenamesField = value; }
		}
		
		/// <summary>
		/// Attribute:index
		/// <para>
		/// Index.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("index")]	
		public long? Index {
			get { return this.IndexField; }
			set { this.IndexField = value; this.IndexSpecified = true; }
		}
		
		/// <summary>
		/// Attribute:max-period
		/// <para>
		/// Maximum sample period.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("max-period")]	
		public string MaxPeriod {
			get { return this.MaxPeriodField; }
			set { this.MaxPeriodField = value;}
		}
		
		/// <summary>
		/// Attribute:size
		/// <para>
		/// Size in megabytes.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("size")]	
		public decimal Size {
			// A non-nullable decimal cannot tell an absent size from 0, so a 0 here may mean the
			// element was missing. The unit is megabytes.
			get { return this.SizeField; }
			set { this.SizeField = value;}
		}
		
		/// <summary>
		/// Attribute:state
		/// <para>
		/// Is it writing or finished or invalid.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("state")]	
		public string State {
			get { return this.StateField; }
			set { this.StateField = value;}
		}
		
		/// <summary>
		/// Attribute:timestamp
		/// <para>
		/// Last write timestamp.
		/// </para>
		/// </summary>
		[System.Xml.Serialization.XmlElement("timestamp")]	
		public int Timestamp {
			// Like Size, this int has no Specified flag, so a missing timestamp and a timestamp of
			// 0 read the same.
			get { return this.TimestampField; }
			set { this.TimestampField = value;}
		}
	}
}
