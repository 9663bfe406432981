/*
 * Request body for perf-archive-config-modify, answered by the empty
 * PerfArchiveConfigModifyResult. Every setting is a nullable value with its own Specified flag,
 * and each setter raises that flag. A request therefore writes only the settings the caller
 * assigned and leaves the rest out of the XML.
 */
namespace GaldaLor.Filer.Cluster.Perf
{
	using global::System.Xml.Serialization;
	
	using GaldaLor;
	
	[XmlRoot("perf-archive-config-modify")]
	public partial class PerfArchiveConfigModify : NaApi<GaldaLor.Filer.Cluster.Perf.PerfArchiveConfigModifyResult>
	{
		private int? DatastoreFileRotationField;
		/// <summary>
		/// Each of the six Specified fields in this class pairs with the nullable field declared
		/// just before it. XmlSerializer reads the flag to decide whether to write that element.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DatastoreFileRotationSpecified;
		private int? DatastoreMaxPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DatastoreMaxPercentSpecified;
		private int? DatastoreMaxRetentionField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool DatastoreMaxRetentionSpecified;
		private bool? IsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private int? OpmFileRotationField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OpmFileRotationSpecified;
		private int? PerfstatSamplingPeriodField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerfstatSamplingPeriodSpecified;
		[XmlElement("datastore-file-rotation")]
		public int? DatastoreFileRotation
		{
			get
			{
				return this.DatastoreFileRotationField;
			}
			set
			{
				this.DatastoreFileRotationField = value;
				// For example, setting DatastoreFileRotation = 3 writes datastore-file-rotation
				// with the value 3, while never touching it writes no element at all.
				this.DatastoreFileRotationSpecified = true;
			}
		}
		
		[XmlElement("datastore-max-percent")]
		public int? DatastoreMaxPercent
		{
			get
			{
				return this.DatastoreMaxPercentField;
			}
			set
			{
				this.DatastoreMaxPercentField = value;
				this.DatastoreMaxPercentSpecified = true;
			}
		}
		
		[XmlElement("datastore-max-retention")]
		public int? DatastoreMaxRetention
		{
			get
			{
				return this.DatastoreMaxRetentionField;
			}
			set
			{
				this.DatastoreMaxRetentionField = value;
				this.DatastoreMaxRetentionSpecified = true;
			}
		}
		
		[XmlElement("is-enabled")]
		public bool? IsEnabled
		{
			get
			{
				return this.IsEnabledField;
			}
			set
			{
				this.IsEnabledField = value;
				// Setting IsEnabled to false still sets IsEnabledSpecified, so is-enabled is sent
				// with false rather than left out.
				this.IsEnabledSpecified = true;
			}
		}
		
		[XmlElement("opm-file-rotation")]
		public int? OpmFileRotation
		{
			get
			{
				return this.OpmFileRotationField;
			}
			set
			{
				this.OpmFileRotationField = value;
				this.OpmFileRotationSpecified = true;
			}
		}
		
		[XmlElement("perfstat-sampling-period")]
		public int? PerfstatSamplingPeriod
		{
			get
			{
				return this.PerfstatSamplingPeriodField;
			}
			set
			{
				this.PerfstatSamplingPeriodField = value;
				this.PerfstatSamplingPeriodSpecified = true;
			}
		}
	}
}
