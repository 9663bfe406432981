using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Metrocluster
{
	using System = global::System;
	/// <summary>
	/// Information about metrocluster configuration jobs.
	/// </summary>
	[XmlRoot("metrocluster-operation-info")]
	public partial class MetroclusterOperationInfo : NaSerializable
	{
		private string ClusterNameField;
		private string CommandLineField;
		private global::System.Nullable<int> EndTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EndTimeSpecified;
		private string[] ErrorListField;
		private global::System.Nullable<decimal> JobIdField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool JobIdSpecified;
		private string NodeNameField;
		private string OperationField;
		private string OperationUuidField;
		private global::System.Nullable<int> StartTimeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StartTimeSpecified;
		private string StateField;
		/// <summary>
		/// Specifies the name of the cluster for configure operation.
		/// </summary>
		[XmlElement("cluster-name")]
		public string ClusterName
		{
			get { return this.ClusterNameField;}
			// The name of the cluster the configure operation ran against, not the node; see
			// NodeName for that.
			set { this.ClusterNameField = value; }
		}
		
		/// <summary>
		/// Specifies the command line executed for this step.
		/// </summary>
		[XmlElement("command-line")]
		public string CommandLine
		{
			get { return this.CommandLineField;}
			// Each step records its own command line, so one parent operation can yield several of
			// these entries.
			set { this.CommandLineField = value; }
		}
		
		/// <summary>
		/// Time at which the step finished, in seconds since the Epoch.
		/// This is applicable for the completed jobs.
		/// </summary>
		[XmlElement("end-time")]
		public System.Nullable<int> EndTime
		{
			get { return this.EndTimeField;}
			// Only meaningful for completed steps. Any assignment, null included, sets
			// EndTimeSpecified. EndTime minus StartTime gives the run time; for example, 1090
			// minus 1000 is 90 seconds.
			set { this.EndTimeField = value;
				  this.EndTimeSpecified = true;}
		}
		
		/// <summary>
		/// Returns list of errors, if the operational job fails.
		/// </summary>
		[XmlArray("error-list")]
		[XmlArrayItem("string")]
		public string[] ErrorList
		{
			get { return this.ErrorListField;}
			// Each message becomes a string child of error-list. Look here when State reports a
			// failure.
			set { this.ErrorListField = value; }
		}
		
		/// <summary>
		/// Specifies the identifier value for this step.
		/// </summary>
		[XmlElement("job-id")]
		public System.Nullable<decimal> JobId
		{
			// Held as decimal. Any assignment, null included, sets JobIdSpecified.
			get { return this.JobIdField;}
			set { this.JobIdField = value;
				  this.JobIdSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the name of the node for configure operation.
		/// </summary>
		[XmlElement("node-name")]
		public string NodeName
		{
			get { return this.NodeNameField;}
			set { this.NodeNameField = value; }
		}
		
		/// <summary>
		/// Returns name of the operation for this step.
		/// </summary>
		[XmlElement("operation")]
		public string Operation
		{
			get { return this.OperationField;}
			set { this.OperationField = value; }
		}
		
		/// <summary>
		/// Returns UUID of parent operation for this step.
		/// </summary>
		[XmlElement("operation-uuid")]
		public string OperationUuid
		{
			get { return this.OperationUuidField;}
			// Steps of one operation share this UUID, so group entries by it to rebuild the
			// operation.
			set { this.OperationUuidField = value; }
		}
		
		/// <summary>
		/// Time at which the step started, in seconds since the Epoch.
		/// </summary>
		[XmlElement("start-time")]
		public System.Nullable<int> StartTime
		{
			get { return this.StartTimeField;}
			// In seconds since the Epoch, held in an int. Any assignment, null included, sets
			// StartTimeSpecified.
			set { this.StartTimeField = value;
				  this.StartTimeSpecified = true;}
		}
		
		/// <summary>
		/// Specifies the state information for this step.
		/// 
		/// Possible values: "succeeded", "in_progress", "aborting",
		/// "failed", "vetoed", "partial_failed", "dead", "paused",
		/// "quit".
		/// </summary>
		[XmlElement("state")]
		public string State
		{
			// Only "succeeded" means the step finished cleanly. "in_progress", "aborting" and
			// "paused" mean it has not reached a final state.
			get { return this.StateField;}
			set { this.StateField = value; }
		}
	}
}
