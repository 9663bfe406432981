using System;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.StorageShelf
{
	////
	// Module information for a storage shelf.
	[XmlRoot("storage-shelf-module-info")]
	public partial class StorageShelfModuleInfo
		: GaldaLor.NaSerializable
	{
		private string EsSerialNumberField;
		private bool? IsMonitorActiveField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsMonitorActiveSpecified;
		private bool? IsSasMasterModuleField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSasMasterModuleSpecified;
		private string ModuleFruIdField;
		private string ModuleFwProgressField;
		private string ModuleFwRevisionField;
		private string ModuleIdField;
		private bool? ModuleIsReportingElementField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ModuleIsReportingElementSpecified;
		private string ModuleLatestFwRevisionField;
		private string ModuleLocationField;
		private string ModuleOpStatusField;
		private string ModulePartNumberField;
		private string ModuleSwapCountField;
		private string ModuleTypeField;
		////
		// This is the Expander Serial number.

		[XmlElement("es-serial-number")]
		public string EsSerialNumber {
			// This member carries no optional note, so every module entry is expected to have an
			// expander serial number.
			get { return this.EsSerialNumberField; }
			set { this.EsSerialNumberField = value; }
		}
		
		////
		// Active monitor for this shelf.
		//
		// This is an optional element.

		[XmlElement("is-monitor-active")]
		public bool? IsMonitorActive {
			get { return this.IsMonitorActiveField; }
			set {
				this.IsMonitorActiveField = value;
				// Raised on each assignment, null included, so XmlSerializer writes
				// is-monitor-active. The other nullable flags in this class work the same way.
				this.IsMonitorActiveSpecified = true;
			}
		}
		
		////
		// Indicates whether this module is SAS master module or not.
		//
		// This is an optional element.

		[XmlElement("is-sas-master-module")]
		public bool? IsSasMasterModule {
			get { return this.IsSasMasterModuleField; }
			set {
				this.IsSasMasterModuleField = value;
				this.IsSasMasterModuleSpecified = true;
			}
		}
		
		////
		// Module's FRU ID.

		[XmlElement("module-fru-id")]
		public string ModuleFruId {
			// Kept as text exactly as reported, with no parsing or checking here.
			get { return this.ModuleFruIdField; }
			set { this.ModuleFruIdField = value; }
		}
		
		////
		// Firmware update progress.

		[XmlElement("module-fw-progress")]
		public string ModuleFwProgress {
			// This is text as reported by the shelf, not a number. Check its form before parsing
			// it.
			get { return this.ModuleFwProgressField; }
			set { this.ModuleFwProgressField = value; }
		}
		
		////
		// Module's firmware revision.

		[XmlElement("module-fw-revision")]
		public string ModuleFwRevision {
			get { return this.ModuleFwRevisionField; }
			// Compare with ModuleLatestFwRevision to see whether the module runs the newest
			// firmware. Both are plain strings, so compare them as reported.
			set { this.ModuleFwRevisionField = value; }
		}
		
		////
		// Module's ID.

		[XmlElement("module-id")]
		public string ModuleId {
			get { return this.ModuleIdField; }
			set { this.ModuleIdField = value; }
		}
		
		////
		// Flag to indicate whether this element is reporting or
		// another reporting element is reporting.
		//
		// This is an optional element.

		[XmlElement("module-is-reporting-element")]
		public bool? ModuleIsReportingElement {
			get { return this.ModuleIsReportingElementField; }
			set {
				this.ModuleIsReportingElementField = value;
				// When false, another element is reporting for this module.
				this.ModuleIsReportingElementSpecified = true;
			}
		}
		
		////
		// Current module latest firmware revision (not applicable
		// for DS4243 based storage shelves).

		[XmlElement("module-latest-fw-revision")]
		public string ModuleLatestFwRevision {
			get { return this.ModuleLatestFwRevisionField; }
			set { this.ModuleLatestFwRevisionField = value; }
		}
		
		////
		// Module's location information.

		[XmlElement("module-location")]
		public string ModuleLocation {
			// Free-form location text. Do not rely on it to identify the module; ModuleId does
			// that.
			get { return this.ModuleLocationField; }
			set { this.ModuleLocationField = value; }
		}
		
		////
		// The module's operational status (operable or not)

		[XmlElement("module-op-status")]
		public string ModuleOpStatus {
			get { return this.ModuleOpStatusField; }
			set { this.ModuleOpStatusField = value; }
		}
		
		////
		// Part number of module

		[XmlElement("module-part-number")]
		public string ModulePartNumber {
			get { return this.ModulePartNumberField; }
			set { this.ModulePartNumberField = value; }
		}
		
		////
		// Indicates the module's retired status

		[XmlElement("module-swap-count")]
		public string ModuleSwapCount {
			get { return this.ModuleSwapCountField; }
			set { this.ModuleSwapCountField = value; }
		}
		
		////
		// Type of the module

		[XmlElement("module-type")]
		public string ModuleType {
			get { return this.ModuleTypeField; }
			set { this.ModuleTypeField = value; }
		}
	}
}
