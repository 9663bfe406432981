namespace GaldaLor.Filer.Vserver.Quota
{
	using System = global::System;
	//Quota policy related information.
	[System.Xml.Serialization.XmlRoot("quota")]
	public partial class Quota : NaSerializable
	{
		private string DiskLimitField;
		private string DiskUsedField;
		private string FileLimitField;
		private string FilesUsedField;
		private string QuotaTargetField;
		private string QuotaTypeField;
		private QuotaUser[] QuotaUsersField;
		private string SoftDiskLimitField;
		private string SoftFileLimitField;
		private string ThresholdField;
		private string TreeField;
		private string VolumeField;
		private string VserverField;
		///<summary>
		///Maximum amount of disk space allowed for each user or group
		///quota target. The value of
		///&lt;code&gt;-1&lt;/code&gt; indicates unlimited.
		/// </summary>
		[System.Xml.Serialization.XmlElement("disk-limit")]
		public string DiskLimit
		{
			get { return DiskLimitField; }
			// The limits are strings because "-1" means unlimited. Parse the value as signed and
			// test for -1 before any comparison, or an unlimited quota reads as a negative limit.
			set { DiskLimitField = value; }
		}

		///<summary>
		///Total volume disk space utilized by this policy.
		/// </summary>
		[System.Xml.Serialization.XmlElement("disk-used")]
		public string DiskUsed
		{
			get { return DiskUsedField; }
			// Compare this with DiskLimit only after both parse and the limit is not "-1".
			set { DiskUsedField = value; }
		}

		///<summary>
		///Maximum number of files allowed for each user or group
		///quota target. The value of
		///&lt;code&gt;-1&lt;/code&gt; indicates unlimited.
		/// </summary>
		[System.Xml.Serialization.XmlElement("file-limit")]
		public string FileLimit
		{
			get { return FileLimitField; }
			// This uses the same "-1" convention as DiskLimit, so test for it before comparing
			// with FilesUsed.
			set { FileLimitField = value; }
		}

		///<summary>
		///Total volume files utilized by this policy.
		/// </summary>
		[System.Xml.Serialization.XmlElement("files-used")]
		public string FilesUsed
		{
			get { return FilesUsedField; }
			set { FilesUsedField = value; }
		}

		///<summary>
		///The object to which the quota is applied. For &lt;code&gt;user&lt;/code&gt;
		///and &lt;code&gt;group&lt;/code&gt; quotas, this value is a UID/GID, user name,
		///group name, or a file path as user mapping may not exist. All other
		///quotas, this value indicates the special
		///&lt;code&gt;""&lt;/code&gt; value. Typically, this is reported as
		///a separate section.
		/// </summary>
		[System.Xml.Serialization.XmlElement("quota-target")]
		public string QuotaTarget
		{
			get { return QuotaTargetField; }
			// Read this together with QuotaType. For user and group quotas it may hold a UID or
			// GID, a name, or a file path.
			set { QuotaTargetField = value; }
		}

		///<summary>
		///The type of quota. One of &lt;code&gt;user&lt;/code&gt;, &lt;code&gt;tree&lt;/code&gt;,
		///or &lt;code&gt;group&lt;/code&gt;.
		/// </summary>
		[System.Xml.Serialization.XmlElement("quota-type")]
		public string QuotaType
		{
			get { return QuotaTypeField; }
			// The value is one of "user", "tree" or "group", sent and received as plain text.
			set { QuotaTypeField = value; }
		}

		///<summary>
		///The users associated with the quota policy target.
		/// </summary>
		[System.Xml.Serialization.XmlArray("quota-users")]
		[System.Xml.Serialization.XmlArrayItem("quota-user")]
		public QuotaUser[] QuotaUsers
		{
			get { return QuotaUsersField; }
			// The items sit under a quota-users wrapper as quota-user elements. The array is null
			// when the wrapper is missing.
			set { QuotaUsersField = value; }
		}

		///<summary>
		///Soft maximum amount of disk space allowed for each user or
		///group quota target. The value of
		///&lt;code&gt;-1&lt;/code&gt; indicates unlimited.
		/// </summary>
		[System.Xml.Serialization.XmlElement("soft-disk-limit")]
		public string SoftDiskLimit
		{
			get { return SoftDiskLimitField; }
			// Soft limits share the "-1" meaning of the hard limits.
			set { SoftDiskLimitField = value; }
		}

		///<summary>
		///Soft maximum number of files allowed for each user or
		///group quota target. The value of
		///&lt;code&gt;-1&lt;/code&gt; indicates unlimited.
		/// </summary>
		[System.Xml.Serialization.XmlElement("soft-file-limit")]
		public string SoftFileLimit
		{
			get { return SoftFileLimitField; }
			set { SoftFileLimitField = value; }
		}

		///<summary>
		///Threshold at which quota policy is being exceeded.
		/// </summary>
		[System.Xml.Serialization.XmlElement("threshold")]
		public string Threshold
		{
			get { return ThresholdField; }
			set { ThresholdField = value; }
		}

		///<summary>
		///The qtree to which the quota is configured.
		/// </summary>
		[System.Xml.Serialization.XmlElement("tree")]
		public string Tree
		{
			get { return TreeField; }
			set { TreeField = value; }
		}

		///<summary>
		///The clustered Data ONTAP volume to which the quota is
		///configured.
		/// </summary>
		[System.Xml.Serialization.XmlElement("volume")]
		public string Volume
		{
			get { return VolumeField; }
			set { VolumeField = value; }
		}

		///<summary>
		///The Vserver to which this quota policy applies.
		/// </summary>
		[System.Xml.Serialization.XmlElement("vserver")]
		public string Vserver
		{
			get { return VserverField; }
			set { VserverField = value; }
		}
	}
}
