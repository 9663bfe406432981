using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Diagnosis {
	[XmlRoot("diagnosis-alert-definition-info")]
	public partial class DiagnosisAlertDefinitionInfo : NaSerializable {
		private string AdditionalInformationField;
		private string AlertIdField;
		private string AlertTypeField;
		private string CorrectiveActionsField;
		private string MonitorField;
		private string NodeField;
		private string PerceivedSeverityField;
		private string PossibleEffectField;
		private string ProbableCauseField;
		private string ProbableCauseDescriptionField;
		private string SubsystemField;
		/// <summary>
		///Additional information about the alert.
		///</summary>
		[XmlElement("additional-information")]
		public string AdditionalInformation {
			get { return this.AdditionalInformationField; }
			set { this.AdditionalInformationField = value; }
		}

		/// <summary>
		///Name of the alert.
		///</summary>
		[XmlElement("alert-id")]
		public string AlertId {
			get { return this.AlertIdField; }
			set { this.AlertIdField = value; }
		}

		/// <summary>
		///Classification of the type of alert that allows for better status rollup
		///and differentiation between alerts that are fixable by the user (user-actionable)
		///and those that are entirely internal (internal-only).
		///
		///Possible values:
		///<ul>
		///<li>"user-actionable" - 
		///</li>
		///<li>"internal-only" - 
		///</li>
		///<li>"unknown" - 
		///</li>
		///</ul>
		///</summary>
		[XmlElement("alert-type")]
		public string AlertType {
			// AlertType is a free string rather than an enum, so a value outside user-actionable,
			// internal-only and unknown deserializes unchanged and callers must handle it.
			get { return this.AlertTypeField; }
			set { this.AlertTypeField = value; }
		}

		/// <summary>
		///Possible corrective actions for the alert.
		///</summary>
		[XmlElement("corrective-actions")]
		public string CorrectiveActions {
			get { return this.CorrectiveActionsField; }
			set { this.CorrectiveActionsField = value; }
		}

		/// <summary>
		///The subsystem that is monitoring this alert.
		///</summary>
		[XmlElement("monitor")]
		public string Monitor {
			get { return this.MonitorField; }
			set { this.MonitorField = value; }
		}

		/// <summary>
		///The node something to the effect of which "you should pay attention to"
		///as a part of this issue.
		///A node with a "high" perceived severity alert might for example "light up" some
		///indicator in the user's view of the world that makes it obvious to the user that there's
		///a problem they should pay attention to.
		///
		///Possible values:
		///<ul>
		///<li>"local" - 
		///</li>
		///<li>"partner" - 
		///</li>
		///<li>"neither" - 
		///</li>
		///</ul>
		///</summary>
		[XmlElement("node")]
		public string Node {
			// Per the listed values, Node holds a role relative to the reporting node (local,
			// partner or neither) rather than a node name. Keep the element name "node", since the
			// serializer maps by that name.
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		/// <summary>
		///Perceived severity of the alert.
		///</summary>
		[XmlElement("perceived-severity")]
		public string PerceivedSeverity {
			get { return this.PerceivedSeverityField; }
			set { this.PerceivedSeverityField = value; }
		}

		/// <summary>
		///Possible effect of the problem.
		///</summary>
		[XmlElement("possible-effect")]
		public string PossibleEffect {
			get { return this.PossibleEffectField; }
			set { this.PossibleEffectField = value; }
		}

		/// <summary>
		///Probable cause type.
		///</summary>
		[XmlElement("probable-cause")]
		public string ProbableCause {
			get { return this.ProbableCauseField; }
			set { this.ProbableCauseField = value; }
		}

		/// <summary>
		///Detailed description of the cause of the alert.
		///</summary>
		[XmlElement("probable-cause-description")]
		public string ProbableCauseDescription {
			get { return this.ProbableCauseDescriptionField; }
			set { this.ProbableCauseDescriptionField = value; }
		}

		/// <summary>
		///The subsystem the issue affects.
		///</summary>
		[XmlElement("subsystem")]
		public string Subsystem {
			get { return this.SubsystemField; }
			set { this.SubsystemField = value; }
		}

		/// <summary>
		/// XmlSerializer needs this parameterless constructor to create instances while
		/// deserializing. No member here has a Specified flag, so a null string is simply left out
		/// on output.
		/// </summary>
		public DiagnosisAlertDefinitionInfo() {
		}
	}

} // end namespace
