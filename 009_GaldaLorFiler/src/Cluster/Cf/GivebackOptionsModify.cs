using System;
using System.Xml;
using System.Xml.Serialization;

using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
	[XmlRoot("giveback-options-modify")]
	public partial class GivebackOptionsModify : NaSerializable {
		private Nullable<bool> AutoGivebackAfterPanicEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackAfterPanicEnabledSpecified;
		private Nullable<bool> AutoGivebackEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackEnabledSpecified;
		private Nullable<bool> AutoGivebackOverrideVetoesEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutoGivebackOverrideVetoesEnabledSpecified;
		private Nullable<int> AutogivebackDelayField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AutogivebackDelaySpecified;
		private Nullable<bool> CheckPartnerEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool CheckPartnerEnabledSpecified;
		private Nullable<int> GivebackAttemptsCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GivebackAttemptsCountSpecified;
		private Nullable<int> GivebackAttemptsIntervalField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GivebackAttemptsIntervalSpecified;
		/// <summary>
		///Automatically give back to the partner after a panic.
		///</summary>
		[XmlElement("auto-giveback-after-panic-enabled")]
		public Nullable<bool> AutoGivebackAfterPanicEnabled {
			get { return this.AutoGivebackAfterPanicEnabledField; }
			// Every setter in this type also sets its Specified flag, so only the options that
			// were assigned are marked for sending in the modify request.
			set { this.AutoGivebackAfterPanicEnabledField = value; AutoGivebackAfterPanicEnabledSpecified = true; }
		}

		[XmlElement("auto-giveback-enabled")]
		public Nullable<bool> AutoGivebackEnabled {
			get { return this.AutoGivebackEnabledField; }
			set { this.AutoGivebackEnabledField = value; AutoGivebackEnabledSpecified = true; }
		}

		/// <summary>
		///Attempt automatic giveback even if it is vetoed by local or remote side
		///
		///</summary>
		[XmlElement("auto-giveback-override-vetoes-enabled")]
		public Nullable<bool> AutoGivebackOverrideVetoesEnabled {
			get { return this.AutoGivebackOverrideVetoesEnabledField; }
			set { this.AutoGivebackOverrideVetoesEnabledField = value; AutoGivebackOverrideVetoesEnabledSpecified = true; }
		}

		[XmlElement("autogiveback-delay")]
		public Nullable<int> AutogivebackDelay {
			get { return this.AutogivebackDelayField; }
			set { this.AutogivebackDelayField = value; AutogivebackDelaySpecified = true; }
		}

		/// <summary>
		///
		///Check partner before giveback flag enabled/disabled
		///</summary>
		[XmlElement("check-partner-enabled")]
		public Nullable<bool> CheckPartnerEnabled {
			get { return this.CheckPartnerEnabledField; }
			set { this.CheckPartnerEnabledField = value; CheckPartnerEnabledSpecified = true; }
		}

		/// <summary>
		///
		///The attempts count is a countdown counter corresponding to the failed giveback retries.
		///The initial value is set to the value of the attempts count. The counter resets to the intial value
		///if the giveback is cancelled.
		///</summary>
		[XmlElement("giveback-attempts-count")]
		public Nullable<int> GivebackAttemptsCount {
			get { return this.GivebackAttemptsCountField; }
			// The counter goes down by one on each failed retry and returns to its configured
			// value on cancel. For example, set to 3, it reads 2 after one failed retry and 3
			// again after a cancel.
			set { this.GivebackAttemptsCountField = value; GivebackAttemptsCountSpecified = true; }
		}

		/// <summary>
		///
		///The attempts interval is the amount of time to wait before sending another giveback request
		///to the partner.
		///</summary>
		[XmlElement("giveback-attempts-interval")]
		public Nullable<int> GivebackAttemptsInterval {
			get { return this.GivebackAttemptsIntervalField; }
			// This is the wait between giveback requests to the partner. For example, 3 attempts
			// spaced 60 apart span about 180 in the same unit.
			set { this.GivebackAttemptsIntervalField = value; GivebackAttemptsIntervalSpecified = true; }
		}

		/// <summary>
		/// This parameterless constructor lets XmlSerializer create the type.
		/// </summary>
		public GivebackOptionsModify() {
		}
	}

} // end namespace
