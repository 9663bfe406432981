/*
 * Request sis-policy-modify naming a policy and sending its changed settings: type, schedule,
 * duration, QoS policy, comment, an enabled switch and a changelog threshold percent. Only the two
 * value-typed settings carry Specified flags, so each is written only after its setter runs.
 * String settings are left out while null, and the result class declares no members.
 */
using System.Diagnostics.CodeAnalysis;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Sis
{
	[XmlRoot("sis-policy-modify")]
	public partial class SisPolicyModify : NaApi<SisPolicyModifyResult>
	{
		/// <summary>
		/// No range check is made here; whatever int is assigned is written once
		/// ChangelogThresholdPercentSpecified is true.
		/// </summary>
		private int? ChangelogThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogThresholdPercentSpecified;
		private string CommentField;
		private string DurationField;
		private bool? EnabledField;
		/// <summary>
		/// While this is false the request carries no enabled element at all, so assigning Enabled
		/// is the only way to send one.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
		private string PolicyNameField;
		private string PolicyTypeField;
		private string QosPolicyField;
		private string ScheduleField;
		[XmlElement("changelog-threshold-percent")]
		public int? ChangelogThresholdPercent
		{
			get { return ChangelogThresholdPercentField; }
			set { ChangelogThresholdPercentField = value; ChangelogThresholdPercentSpecified = true; }
		}

		[XmlElement("comment")]
		public string Comment
		{
			get { return CommentField; }
			set { CommentField = value; }
		}

		[XmlElement("duration")]
		public string Duration
		{
			get { return DurationField; }
			set { DurationField = value; }
		}

		[XmlElement("enabled")]
		public bool? Enabled
		{
			get { return EnabledField; }
			set { EnabledField = value; EnabledSpecified = true; }
		}

		[XmlElement("policy-name")]
		public string PolicyName
		{
			get { return PolicyNameField; }
			set { PolicyNameField = value; }
		}

		[XmlElement("policy-type")]
		public string PolicyType
		{
			get { return PolicyTypeField; }
			set { PolicyTypeField = value; }
		}

		[XmlElement("qos-policy")]
		public string QosPolicy
		{
			get { return QosPolicyField; }
			set { QosPolicyField = value; }
		}

		[XmlElement("schedule")]
		public string Schedule
		{
			get { return ScheduleField; }
			set { ScheduleField = value; }
		}
	}

	[XmlRoot("results")]
	public class SisPolicyModifyResult : ApiResult
	{
	}
}
