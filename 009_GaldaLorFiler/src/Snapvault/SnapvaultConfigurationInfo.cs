/*
 * Mirrors a snapvault-configuration-info element: connection mode, primary system and path,
 * secondary path, a compression setting, and several optional flags and limits. Five members each
 * have a public Specified flag that their setter turns on: the three booleans, max-transfer-rate
 * and tries-count. XmlSerializer writes each of those elements only while its flag is true, and
 * sets the flag when it reads the element. The string members have no flag and are left out when
 * null.
 */
namespace GaldaLor.Filer.Snapvault {
	using global::System;
	using global::System.Xml.Serialization;

	[XmlRoot("snapvault-configuration-info")]
	public partial class SnapvaultConfigurationInfo : NaSerializable {
		private string ConnectionModeField;
		private Nullable<bool> IsAccessTimeChangeIgnoredField;
		/// <summary>
		/// Like every Specified field here, it is marked XmlIgnore, so the flag itself never
		/// appears in the XML.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAccessTimeChangeIgnoredSpecified;
		private Nullable<bool> IsOpenFileBackupAllowedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOpenFileBackupAllowedSpecified;
		private Nullable<bool> IsPrimaryPathUtf8EncodedField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrimaryPathUtf8EncodedSpecified;
		/// <summary>
		/// Held as a nullable int, so any value must fit in the Int32 range.
		/// </summary>
		private Nullable<int> MaxTransferRateField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
		private string PrimaryPathField;
		private string PrimarySystemField;
		private string SecondaryPathField;
		/// <summary>
		/// Assigning TriesCount sets TriesCountSpecified even when the value is null. Clearing the
		/// property alone does not drop the element; the flag must be reset as well.
		/// </summary>
		private Nullable<int> TriesCountField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TriesCountSpecified;
		/// <summary>
		/// Typed as string rather than bool, so whatever text the reply holds is kept without
		/// conversion.
		/// </summary>
		private string UseCompressionField;
		[XmlElement("connection-mode")]
		public string ConnectionMode {
			get { return ConnectionModeField; }
			set { ConnectionModeField = value; }
		}

		[XmlElement("is-access-time-change-ignored")]
		public Nullable<bool> IsAccessTimeChangeIgnored {
			get { return IsAccessTimeChangeIgnoredField; }
			set {
				IsAccessTimeChangeIgnoredField = value;
				IsAccessTimeChangeIgnoredSpecified = true;
			}
		}

		[XmlElement("is-open-file-backup-allowed")]
		public Nullable<bool> IsOpenFileBackupAllowed {
			get { return IsOpenFileBackupAllowedField; }
			set {
				IsOpenFileBackupAllowedField = value;
				IsOpenFileBackupAllowedSpecified = true;
			}
		}

		[XmlElement("is-primary-path-utf8-encoded")]
		public Nullable<bool> IsPrimaryPathUtf8Encoded {
			get { return IsPrimaryPathUtf8EncodedField; }
			set {
				IsPrimaryPathUtf8EncodedField = value;
				IsPrimaryPathUtf8EncodedSpecified = true;
			}
		}

		[XmlElement("max-transfer-rate")]
		public Nullable<int> MaxTransferRate {
			get { return MaxTransferRateField; }
			set {
				MaxTransferRateField = value;
				MaxTransferRateSpecified = true;
			}
		}

		[XmlElement("primary-path")]
		public string PrimaryPath {
			get { return PrimaryPathField; }
			set { PrimaryPathField = value; }
		}

		[XmlElement("primary-system")]
		public string PrimarySystem {
			get { return PrimarySystemField; }
			set { PrimarySystemField = value; }
		}

		[XmlElement("secondary-path")]
		public string SecondaryPath {
			get { return SecondaryPathField; }
			set { SecondaryPathField = value; }
		}

		[XmlElement("tries-count")]
		public Nullable<int> TriesCount {
			get { return TriesCountField; }
			set {
				TriesCountField = value;
				TriesCountSpecified = true;
			}
		}

		[XmlElement("use-compression")]
		public string UseCompression {
			get { return UseCompressionField; }
			set { UseCompressionField = value; }
		}
	}
}
