using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using System = global::System;
	/// <summary>
	/// Configures the MetroCluster nodes. 
	/// 
	/// This method must be run on exactly one of the cluster
	/// configurations in a MetroCluster configuration first, and then on
	/// the other cluster configuration in a separate operation.
	/// </summary>
	[XmlRoot("metrocluster-configure")]
	public partial class MetroclusterConfigure : NaApi<MetroclusterConfigureResult>
	{
		private string NodeNameField;
		private global::System.Nullable<bool> RefreshField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RefreshSpecified;
		/// <summary>
		/// The name of a node in the MetroCluster configuration to be
		/// configured.
		/// </summary>
		[XmlElement("node-name")]
		public string NodeName
		{
			// Run on one cluster of the pair first, then on the other in a separate call. Both
			// together are not allowed.
			get { return this.NodeNameField;}
			set { this.NodeNameField = value; }
		}
		
		/// <summary>
		/// If set to true, specifies that cluster services must
		/// recalculate the network, HA and storage switch path
		/// relationships for all nodes in the MetroCluster configuration.
		/// </summary>
		[XmlElement("refresh")]
		public System.Nullable<bool> Refresh
		{
			get { return this.RefreshField;}
			// Any assignment, null included, sets RefreshSpecified. True forces network, HA and
			// storage switch paths to be recalculated for all nodes.
			set { this.RefreshField = value;
				  this.RefreshSpecified = true;}
		}
	}
	
	/// <summary>
	/// Result of the "metrocluster-configure" API.
	/// </summary>
	[XmlRoot("results")]
	public partial class MetroclusterConfigureResult : ApiResult 
	{
		private global::System.Nullable<long> ResultErrorCodeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultErrorCodeSpecified;
		private string ResultErrorMessageField;
		private global::System.Nullable<decimal> ResultJobidField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResultJobidSpecified;
		private string ResultStatusField;
		/// <summary>
		/// Error code if an error occurred during processing.
		/// </summary>
		[XmlElement("result-error-code")]
		public System.Nullable<long> ResultErrorCode
		{
			// Any assignment, null included, sets ResultErrorCodeSpecified. Read it together with
			// ResultErrorMessage.
			get { return this.ResultErrorCodeField;}
			set { this.ResultErrorCodeField = value;
				  this.ResultErrorCodeSpecified = true;}
		}
		
		/// <summary>
		/// Error message if an error occurred during processing.
		/// </summary>
		[XmlElement("result-error-message")]
		public string ResultErrorMessage
		{
			get { return this.ResultErrorMessageField;}
			set { this.ResultErrorMessageField = value; }
		}
		/// <summary>
		/// Held as decimal, like JobId on MetroclusterOperationInfo.
		/// </summary>
		[XmlElement("result-jobid")]
		public System.Nullable<decimal> ResultJobid
		{
			get { return this.ResultJobidField;}
			set { this.ResultJobidField = value;
				  this.ResultJobidSpecified = true;}
		}
		/// <summary>
		/// Plain text status; no set of values is fixed here.
		/// </summary>
		[XmlElement("result-status")]
		public string ResultStatus
		{
			get { return this.ResultStatusField;}
			set { this.ResultStatusField = value; }
		}
	}
}
