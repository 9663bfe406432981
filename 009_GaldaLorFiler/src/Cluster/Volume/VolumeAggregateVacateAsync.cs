/*
 * Pairs a request that names a volume, its Vserver, a source aggregate and a destination aggregate
 * with a result reporting a job id, a status string, and an error code and message. Both the error
 * code and the job id carry Specified flags, so whether each was present in the result can be
 * tested separately from its value.
 */
namespace GaldaLor.Filer.Cluster.Volume
{
	using global::System;
	using global::System.Xml;
	using global::System.Xml.Serialization;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
	using System = global::System;

	#region VolumeAggregateVacateAsync 
	[System.Xml.Serialization.XmlRootAttribute("volume-aggregate-vacate-async", Namespace="", IsNullable=false)]
	public partial class VolumeAggregateVacateAsync : NaApi<VolumeAggregateVacateAsyncResult> {
		private String DestAggrField;
		private String SourceAggrField;
		private String VolumeField;
		private String VserverField;
		#region dest-aggr 
		[System.Xml.Serialization.XmlElementAttribute("dest-aggr")]
		public String DestAggr { 
			get { return this.DestAggrField; } 
			set { this.DestAggrField = value; }
		}
		#endregion
		#region source-aggr 
		[System.Xml.Serialization.XmlElementAttribute("source-aggr")]
		public String SourceAggr { 
			get { return this.SourceAggrField; } 
			set { this.SourceAggrField = value; }
		}
		#endregion
		#region volume 
		[System.Xml.Serialization.XmlElementAttribute("volume")]
		public String Volume { 
			get { return this.VolumeField; } 
			set { this.VolumeField = value; }
		}
		#endregion
		#region vserver 
		[System.Xml.Serialization.XmlElementAttribute("vserver")]
		public String Vserver { 
			get { return this.VserverField; } 
			set { this.VserverField = value; }
		}
		#endregion
	}
	#endregion
	#region VolumeAggregateVacateAsyncResult 
	[System.Xml.Serialization.XmlTypeAttribute(Namespace="")]
	[System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
	public partial class VolumeAggregateVacateAsyncResult : ApiResult {
		/// <summary>
		/// ResultErrorCode is long? while ResultJobid is decimal?; the two numbers are kept in
		/// different types, and neither is converted to the other.
		/// </summary>
		private long? ResultErrorCodeField;
		/// <summary>
		/// The setter turns this on, and XmlSerializer also sets it when result-error-code is read,
		/// so after deserialization it is true only if that element was present.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private String ResultErrorMessageField;
		/// <summary>
		/// decimal? holds job ids larger than a long can while keeping whole values exact.
		/// </summary>
		private decimal? ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		/// <summary>
		/// ResultStatus and ResultErrorMessage are plain strings without flags; a missing element
		/// leaves them null.
		/// </summary>
		private String ResultStatusField;
		#region result-error-code 
		[System.Xml.Serialization.XmlElementAttribute("result-error-code")]
		public long? ResultErrorCode { 
			get { return this.ResultErrorCodeField; } 
			set { 
				this.ResultErrorCodeField = value; 
				ResultErrorCodeSpecified = true;
			} 
		}
		#endregion
		#region result-error-message 
		[System.Xml.Serialization.XmlElementAttribute("result-error-message")]
		public String ResultErrorMessage { 
			get { return this.ResultErrorMessageField; } 
			set { this.ResultErrorMessageField = value; }
		}
		#endregion
		#region result-jobid 
		[System.Xml.Serialization.XmlElementAttribute("result-jobid")]
		public decimal? ResultJobid { 
			get { return this.ResultJobidField; } 
			set { 
				this.ResultJobidField = value; 
				ResultJobidSpecified = true;
			} 
		}
		#endregion
		#region result-status 
		[System.Xml.Serialization.XmlElementAttribute("result-status")]
		public String ResultStatus { 
			get { return this.ResultStatusField; } 
			set { this.ResultStatusField = value; }
		}
		#endregion
	}
	#endregion
}
