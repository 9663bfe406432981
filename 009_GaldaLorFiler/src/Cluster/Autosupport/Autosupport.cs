/*
 * Holds the request and reply models for autosupport trigger, destination-count and compliance
 * calls. Each request names its reply through the NaApi type argument, and each reply uses the
 * root name results. Members are strings, string arrays or nested objects, and XmlSerializer
 * leaves any null member out of the XML.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport
{
	[XmlRoot("autosupport-trigger-modify")]
	public partial class AutosupportTriggerModify : NaApi<AutosupportTriggerModifyResult>
	{
		/// <summary>
		/// Sent as a basic-additional wrapper with one asup-subsystems element per string;
		/// TroubleshootingAdditional uses the same item name under its own wrapper.
		/// </summary>
		private string[] BasicAdditionalField;
		private string NodeNameField;
		/// <summary>
		/// NotetoEnabled and ToEnabled are strings rather than booleans, so whatever text is
		/// assigned is written as it stands.
		/// </summary>
		private string NotetoEnabledField;
		private string TimeLimitField;
		private string ToEnabledField;
		private string TriggerField;
		private string[] TroubleshootingAdditionalField;
		[XmlArray("basic-additional")]
		[XmlArrayItem("asup-subsystems")]
		public string[] BasicAdditional
		{
			get { return this.BasicAdditionalField; }
			set { this.BasicAdditionalField = value; }
		}

		[XmlElement("node-name")]
		public string NodeName
		{
			get { return this.NodeNameField; }
			set { this.NodeNameField = value; }
		}

		[XmlElement("noteto-enabled")]
		public string NotetoEnabled
		{
			get { return this.NotetoEnabledField; }
			set { this.NotetoEnabledField = value; }
		}

		[XmlElement("time-limit")]
		public string TimeLimit
		{
			get { return this.TimeLimitField; }
			set { this.TimeLimitField = value; }
		}

		[XmlElement("to-enabled")]
		public string ToEnabled
		{
			get { return this.ToEnabledField; }
			set { this.ToEnabledField = value; }
		}

		[XmlElement("trigger")]
		public string Trigger
		{
			get { return this.TriggerField; }
			set { this.TriggerField = value; }
		}

		[XmlArray("troubleshooting-additional")]
		[XmlArrayItem("asup-subsystems")]
		public string[] TroubleshootingAdditional
		{
			get { return this.TroubleshootingAdditionalField; }
			set { this.TroubleshootingAdditionalField = value; }
		}
	}

	[XmlRoot("results")]
	public class AutosupportTriggerModifyResult : ApiResult
	{
	}

	/// <summary>
	/// Declares no members of its own, so this request is defined by its root element name and what
	/// NaApi contributes.
	/// </summary>
	[XmlRoot("autosupport-destinations-get-total-records")]
	public class AutosupportDestinationsGetTotalRecords : NaApi<AutosupportDestinationsGetTotalRecordsResult>
	{
	}

	[XmlRoot("results")]
	public partial class AutosupportDestinationsGetTotalRecordsResult : ApiResult
	{
		/// <summary>
		/// count is read as a nullable decimal, which holds whole numbers far beyond the long
		/// range, and it stays null when the element is absent.
		/// </summary>
		private decimal? CountField;
		[XmlElement("count")]
		public decimal? Count
		{
			get { return this.CountField; }
			set { this.CountField = value; }
		}
	}

	[XmlRoot("autosupport-compliant-get")]
	public partial class AutosupportCompliantGet : NaApi<AutosupportCompliantGetResult>
	{
		/// <summary>
		/// The same AutosupportCompliantInfo type serves as DesiredAttributes here and as
		/// Attributes in the reply.
		/// </summary>
		private AutosupportCompliantInfo DesiredAttributesField;
		private string NodeField;
		private string PlaintextField;
		[XmlElement("desired-attributes")]
		public AutosupportCompliantInfo DesiredAttributes
		{
			get { return this.DesiredAttributesField; }
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("node")]
		public string Node
		{
			get { return this.NodeField; }
			set { this.NodeField = value; }
		}

		[XmlElement("plaintext")]
		public string Plaintext
		{
			get { return this.PlaintextField; }
			set { this.PlaintextField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class AutosupportCompliantGetResult : ApiResult
	{
		private AutosupportCompliantInfo AttributesField;
		[XmlElement("attributes")]
		public AutosupportCompliantInfo Attributes
		{
			get { return this.AttributesField; }
			set { this.AttributesField = value; }
		}
	}
}
