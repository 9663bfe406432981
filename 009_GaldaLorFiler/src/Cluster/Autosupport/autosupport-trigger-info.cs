/*
 * Models autosupport trigger records and the paged get-iter call that fetches them.
 * AutosupportTriggerInfo is used three ways: as the request's query, as its desired-attributes,
 * and as each entry of the result's attributes-list. Its list properties serialize as a wrapper
 * element holding repeated asup-subsystems or asup-content-type items. The request's MaxRecords
 * setter raises a flag, so max-records is sent only once it has been set. The result returns the
 * records together with next-tag and num-records.
 */
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
	[XmlRoot("autosupport-trigger-info")]
	public partial class AutosupportTriggerInfo : NaSerializable {
		/// <summary>
		/// A null array leaves out the additional-content wrapper entirely, while an empty array
		/// writes the wrapper with no items.
		/// </summary>
		private string[] AdditionalContentField;
		private string[] BasicAdditionalField;
		private string[] BasicDefaultField;
		private string NodeNameField;
		/// <summary>
		/// Both enabled settings are carried as raw text, so no conversion to bool happens and
		/// whatever the element holds passes through.
		/// </summary>
		private string NotetoEnabledField;
		private string TimeLimitField;
		private string ToEnabledField;
		private string TriggerField;
		private string[] TroubleshootingAdditionalField;
		private string[] TroubleshootingDefaultField;

		[XmlArray("additional-content")]
		[XmlArrayItem("asup-content-type", typeof(string))]
		public string[] AdditionalContent {
			get { return this.AdditionalContentField; } 
			set { this.AdditionalContentField = value; }
		}

		[XmlArray("basic-additional")]
		[XmlArrayItem("asup-subsystems", typeof(string))]
		public string[] BasicAdditional {
			get { return this.BasicAdditionalField; } 
			set { this.BasicAdditionalField = value; }
		}

		[XmlArray("basic-default")]
		[XmlArrayItem("asup-subsystems", typeof(string))]
		public string[] BasicDefault {
			get { return this.BasicDefaultField; } 
			set { this.BasicDefaultField = value; }
		}

		[XmlElement("node-name", typeof(string))]
		public string NodeName {
			get { return this.NodeNameField; } 
			set { this.NodeNameField = value; }
		}

		[XmlElement("noteto-enabled", typeof(string))]
		public string NotetoEnabled {
			get { return this.NotetoEnabledField; } 
			set { this.NotetoEnabledField = value; }
		}

		[XmlElement("time-limit", typeof(string))]
		public string TimeLimit {
			get { return this.TimeLimitField; } 
			set { this.TimeLimitField = value; }
		}

		[XmlElement("to-enabled", typeof(string))]
		public string ToEnabled {
			get { return this.ToEnabledField; } 
			set { this.ToEnabledField = value; }
		}

		[XmlElement("trigger", typeof(string))]
		public string Trigger {
			get { return this.TriggerField; } 
			set { this.TriggerField = value; }
		}

		[XmlArray("troubleshooting-additional")]
		[XmlArrayItem("asup-subsystems", typeof(string))]
		public string[] TroubleshootingAdditional {
			get { return this.TroubleshootingAdditionalField; } 
			set { this.TroubleshootingAdditionalField = value; }
		}

		[XmlArray("troubleshooting-default")]
		[XmlArrayItem("asup-subsystems", typeof(string))]
		public string[] TroubleshootingDefault {
			get { return this.TroubleshootingDefaultField; } 
			set { this.TroubleshootingDefaultField = value; }
		}
	}

	[XmlRoot("autosupport-trigger-get-iter")]
	public partial class AutosupportTriggerGetIter : NaApi<AutosupportTriggerGetIterResult> {
		private AutosupportTriggerInfo DesiredAttributesField;
		private long? MaxRecordsField;
		/// <summary>
		/// Stays false until MaxRecords is assigned. Even assigning null raises it, because the
		/// setter does not inspect the value.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
		private AutosupportTriggerInfo QueryField;
		private string TagField;

		[XmlElement("desired-attributes")]
		public AutosupportTriggerInfo DesiredAttributes {
			get { return this.DesiredAttributesField; } 
			set { this.DesiredAttributesField = value; }
		}

		[XmlElement("max-records")]
		public long? MaxRecords {
			get { return this.MaxRecordsField; } 
			// Example: MaxRecords = 20 stores 20 and sets the flag, so the request includes
			// max-records with 20. A request built without touching MaxRecords leaves the element
			// out.
			set { 
				this.MaxRecordsField = value; 
				this.MaxRecordsSpecified = true;
			} 
		}

		[XmlElement("query")]
		public AutosupportTriggerInfo Query {
			get { return this.QueryField; } 
			set { this.QueryField = value; }
		}

		[XmlElement("tag", typeof(string))]
		public string Tag {
			get { return this.TagField; } 
			set { this.TagField = value; }
		}
	}

	[XmlRoot("results")]
	public partial class AutosupportTriggerGetIterResult : ApiResult {
		/// <summary>
		/// Each autosupport-trigger-info element inside attributes-list becomes one array entry.
		/// When the wrapper is absent, the setter never runs and the array stays null rather than
		/// empty.
		/// </summary>
		private AutosupportTriggerInfo[] AttributesListField;
		private string NextTagField;
		private long? NumRecordsField;

		[XmlArray("attributes-list")]
		[XmlArrayItem("autosupport-trigger-info", typeof(AutosupportTriggerInfo))]
		public AutosupportTriggerInfo[] AttributesList {
			get { return this.AttributesListField; } 
			set { this.AttributesListField = value; }
		}

		[XmlElement("next-tag", typeof(string))]
		public string NextTag {
			get { return this.NextTagField; } 
			set { this.NextTagField = value; }
		}

		[XmlElement("num-records")]
		public long? NumRecords {
			get { return this.NumRecordsField; } 
			set { this.NumRecordsField = value; }
		}
	}

}
