/*
 * Serializable quota-entry record grouping a quota's target, type, qtree, volume, vserver and
 * policy with its hard and soft disk and file limits, its threshold and a nested QuotaError.
 * Limits are carried as strings rather than numbers, so no parsing or range check happens here.
 * PerformUserMapping is the only member with a Specified flag; the other members are strings or a
 * reference type, which are omitted when null.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Quota
{
	[XmlRoot("quota-entry")]
	public partial class QuotaEntry : NaSerializable
	{
		/// <summary>
		/// Kept as the text exactly as it appears in the XML; callers that need a number must
		/// convert it themselves.
		/// </summary>
		private string DiskLimitField;
		private string FileLimitField;
		private bool? PerformUserMappingField;
		/// <summary>
		/// Raised by the PerformUserMapping setter; until then the perform-user-mapping element is
		/// not written.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PerformUserMappingSpecified;
		private string PolicyField;
		private string QtreeField;
		/// <summary>
		/// Nested quota-error element, read and written through the QuotaError type's own XML
		/// mapping.
		/// </summary>
		private QuotaError QuotaErrorField;
		private string QuotaTargetField;
		private string QuotaTypeField;
		private string SoftDiskLimitField;
		private string SoftFileLimitField;
		private string ThresholdField;
		private string VolumeField;
		private string VserverField;
		[XmlElement("disk-limit")]
		public string DiskLimit
		{
			get { return DiskLimitField; }
			set { DiskLimitField = value; }
		}

		[XmlElement("file-limit")]
		public string FileLimit
		{
			get { return FileLimitField; }
			set { FileLimitField = value; }
		}

		[XmlElement("perform-user-mapping")]
		public bool? PerformUserMapping
		{
			get { return PerformUserMappingField; }
			set { PerformUserMappingField = value; PerformUserMappingSpecified = true; }
		}

		[XmlElement("policy")]
		public string Policy
		{
			get { return PolicyField; }
			set { PolicyField = value; }
		}

		[XmlElement("qtree")]
		public string Qtree
		{
			get { return QtreeField; }
			set { QtreeField = value; }
		}

		[XmlElement("quota-error")]
		public QuotaError QuotaError
		{
			get { return QuotaErrorField; }
			set { QuotaErrorField = value; }
		}

		[XmlElement("quota-target")]
		public string QuotaTarget
		{
			get { return QuotaTargetField; }
			set { QuotaTargetField = value; }
		}

		[XmlElement("quota-type")]
		public string QuotaType
		{
			get { return QuotaTypeField; }
			set { QuotaTypeField = value; }
		}

		[XmlElement("soft-disk-limit")]
		public string SoftDiskLimit
		{
			get { return SoftDiskLimitField; }
			set { SoftDiskLimitField = value; }
		}

		[XmlElement("soft-file-limit")]
		public string SoftFileLimit
		{
			get { return SoftFileLimitField; }
			set { SoftFileLimitField = value; }
		}

		[XmlElement("threshold")]
		public string Threshold
		{
			get { return ThresholdField; }
			set { ThresholdField = value; }
		}

		[XmlElement("volume")]
		public string Volume
		{
			get { return VolumeField; }
			set { VolumeField = value; }
		}

		[XmlElement("vserver")]
		public string Vserver
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
