/*
 * Describes one diagnosis policy definition as the diagnosis-policy-definition-info element, with
 * text identifiers and expressions plus a few typed values. AlertCount, Enable and
 * IsAutosupportEnabled are nullable and paired with Specified flags that their setters raise.
 * CreationTime is a plain int, which the serializer always writes.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Diagnosis {
	[XmlRoot("diagnosis-policy-definition-info")]
	public partial class DiagnosisPolicyDefinitionInfo : NaSerializable {
		private long? AlertCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AlertCountSpecified;
		private string AlertIdField;
		/// <summary>
		/// This field is not nullable and has no flag, so a fresh instance serializes creation-time
		/// as 0. A response lacking the element also leaves it at 0, indistinguishable from an
		/// actual 0.
		/// </summary>
		private int CreationTimeField;
		private bool? EnableField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableSpecified;
		private bool? IsAutosupportEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutosupportEnabledSpecified;
		private string MonitorField;
		private string NodeField;
		private string PolicyIdField;
		private string ResponsibleResourceInfoField;
		private string RuleExpressionField;
		private string WhereField;

		/// <summary>
		/// AlertCount = 3 stores 3 and raises AlertCountSpecified, so alert-count appears with 3.
		/// An unassigned count stays null and is left out.
		/// </summary>
		[XmlElement("alert-count")]
		public long? AlertCount {
			get { return this.AlertCountField; } 
			set { 
				this.AlertCountField = value; 
				this.AlertCountSpecified = true;
			} 
		}

		[XmlElement("alert-id", typeof(string))]
		public string AlertId {
			get { return this.AlertIdField; } 
			set { this.AlertIdField = value; }
		}

		[XmlElement("creation-time", typeof(int))]
		public int CreationTime {
			get { return this.CreationTimeField; } 
			set { this.CreationTimeField = value; }
		}

		/// <summary>
		/// Enable and IsAutosupportEnabled are tri-state (null, true or false), with the flag
		/// deciding whether the element is written.
		/// </summary>
		[XmlElement("enable")]
		public bool? Enable {
			get { return this.EnableField; } 
			set { 
				this.EnableField = value; 
				this.EnableSpecified = true;
			} 
		}

		[XmlElement("is-autosupport-enabled")]
		public bool? IsAutosupportEnabled {
			get { return this.IsAutosupportEnabledField; } 
			set { 
				this.IsAutosupportEnabledField = value; 
				this.IsAutosupportEnabledSpecified = true;
			} 
		}

		[XmlElement("monitor", typeof(string))]
		public string Monitor {
			get { return this.MonitorField; } 
			set { this.MonitorField = value; }
		}

		[XmlElement("node", typeof(string))]
		public string Node {
			get { return this.NodeField; } 
			set { this.NodeField = value; }
		}

		[XmlElement("policy-id", typeof(string))]
		public string PolicyId {
			get { return this.PolicyIdField; } 
			set { this.PolicyIdField = value; }
		}

		[XmlElement("responsible-resource-info", typeof(string))]
		public string ResponsibleResourceInfo {
			get { return this.ResponsibleResourceInfoField; } 
			set { this.ResponsibleResourceInfoField = value; }
		}

		/// <summary>
		/// RuleExpression and Where are kept as raw strings, and nothing here parses or checks
		/// them.
		/// </summary>
		[XmlElement("rule-expression", typeof(string))]
		public string RuleExpression {
			get { return this.RuleExpressionField; } 
			set { this.RuleExpressionField = value; }
		}

		[XmlElement("where", typeof(string))]
		public string Where {
			get { return this.WhereField; } 
			set { this.WhereField = value; }
		}
	}

}
