using System;

namespace GaldaLor.Filer.Vserver.Sis
{
	using System = global::System;
	//The sis-policy-info element
	[System.Xml.Serialization.XmlRoot("sis-policy-info")]
	public partial class SisPolicyInfo : NaSerializable
	{
		private Nullable<int> ChangelogThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ChangelogThresholdPercentSpecified;
		private string CommentField;
		private string DurationField;
		private Nullable<bool> EnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnabledSpecified;
		private string PolicyNameField;
		private string PolicyOwnerField;
		private string PolicyTypeField;
		private string QosPolicyField;
		private string ScheduleField;
		private string VserverField;
		///<summary>
		///Specifies the percentage of volume size, as a whole number,
		///which when met triggers an efficiency operation if the cumulative
		///changes to the data exceed the specified threshold percentage.
		/// </summary>
		[System.Xml.Serialization.XmlElement("changelog-threshold-percent")]
		public Nullable<int> ChangelogThresholdPercent
		{
			get { return ChangelogThresholdPercentField; }
			// This is a whole-number percent of volume size. For example, 20 on a 500 GB volume
			// triggers an operation once cumulative changes pass 100 GB.
			set { ChangelogThresholdPercentField = value; ChangelogThresholdPercentSpecified = true; }
		}

		///<summary>
		///Specifies a comment for the policy
		/// </summary>
		[System.Xml.Serialization.XmlElement("comment")]
		public string Comment
		{
			get { return CommentField; }
			set { CommentField = value; }
		}

		///<summary>
		///The amount of time the Storage efficiency is allowed to run,
		///in the standard ISO 8601 HH:mm:SS format.
		/// </summary>
		[System.Xml.Serialization.XmlElement("duration")]
		public string Duration
		{
			get { return DurationField; }
			// The value is a plain string such as "04:30:00" for four and a half hours. It is not
			// parsed here, so a malformed value reaches the server unchecked.
			set { DurationField = value; }
		}

		///<summary>
		///Whether the policy will be used for scheduled background
		///efficiency operations.
		/// </summary>
		[System.Xml.Serialization.XmlElement("enabled")]
		public Nullable<bool> Enabled
		{
			get { return EnabledField; }
			// Assigning this raises EnabledSpecified. If it is left unassigned, the element stays
			// out of the request.
			set { EnabledField = value; EnabledSpecified = true; }
		}

		///<summary>
		///Specifies the name of the
		///policy.
		/// </summary>
		[System.Xml.Serialization.XmlElement("policy-name")]
		public string PolicyName
		{
			get { return PolicyNameField; }
			set { PolicyNameField = value; }
		}

		///<summary>
		///Specifies the owner of the
		///policy.
		/// </summary>
		[System.Xml.Serialization.XmlElement("policy-owner")]
		public string PolicyOwner
		{
			get { return PolicyOwnerField; }
			set { PolicyOwnerField = value; }
		}

		///<summary>
		///The policy's type, can be either threshold or scheduled.
		/// </summary>
		[System.Xml.Serialization.XmlElement("policy-type")]
		public string PolicyType
		{
			get { return PolicyTypeField; }
			// This should be either "threshold" or "scheduled". The text is sent unchecked.
			set { PolicyTypeField = value; }
		}

		///<summary>
		///Indicates the Qos policy group that would be used by sis operation on
		///this policy.
		/// </summary>
		[System.Xml.Serialization.XmlElement("qos-policy")]
		public string QosPolicy
		{
			get { return QosPolicyField; }
			set { QosPolicyField = value; }
		}

		///<summary>
		///Specifies the name of the job schedule, which can contain
		///multiple schedules.
		/// </summary>
		[System.Xml.Serialization.XmlElement("schedule")]
		public string Schedule
		{
			get { return ScheduleField; }
			// This names a job schedule rather than holding one. That schedule can itself contain
			// several schedules.
			set { ScheduleField = value; }
		}

		///<summary>
		///The vserver that contains the volume for the policy
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]
		public string Vserver
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
