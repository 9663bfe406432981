using System;

namespace GaldaLor.Filer.Vserver.Volume
{
	using System = global::System;
	//Details about autosize behavior for a volume.
	[System.Xml.Serialization.XmlRoot("volume-autosize-attributes")]
	public partial class VolumeAutosizeAttributes : NaSerializable
	{
		private Nullable<int> GrowThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
		private Nullable<int> IncrementPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncrementPercentSpecified;
		private Nullable<decimal> IncrementSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncrementSizeSpecified;
		private Nullable<bool> IsEnabledField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
		private Nullable<decimal> MaximumSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumSizeSpecified;
		private Nullable<decimal> MinimumSizeField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumSizeSpecified;
		private string ModeField;
		private Nullable<bool> ResetField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResetSpecified;
		private Nullable<int> ShrinkThresholdPercentField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;
		///<summary>
		///If the used capacity of a volume exceeds this size, the system
		///automatically increases the volume size based on
		///'increment-size' or if it is too low then 'increment-percent'
		///(whichever is more) to amount of 'grow-threshold-percent'
		////'shrink-threshold-percent' value. Exceeding the
		///'shrink-threshold-percent' value causes the volume to shrink.
		///Increment-based size does not count towards the file system
		///size when the volume is in grow/shrink mode. Any value lesser
		///than 50% will make the thresholds ineffective.
		/// </summary>
		[System.Xml.Serialization.XmlElement("grow-threshold-percent")]
		public Nullable<int> GrowThresholdPercent
		{
			get { return GrowThresholdPercentField; }
			// Each value-type setter here raises its Specified flag, so only assigned fields are
			// written and untouched ones are left out of the request. Values under 50 make the
			// thresholds ineffective.
			set { GrowThresholdPercentField = value; GrowThresholdPercentSpecified = true; }
		}

		///<summary>
		///The percentage of the current file system size by which to
		///increase the file system size, when the volume is in grow/shrink
		///mode or grow mode.
		/// </summary>
		[System.Xml.Serialization.XmlElement("increment-percent")]
		public Nullable<int> IncrementPercent
		{
			get { return IncrementPercentField; }
			// The growth step is the larger of IncrementSize and this percentage of the current
			// size. For example, 5 percent of a 1,000,000 KB volume is 50,000 KB, which beats an
			// IncrementSize of 20,480 KB.
			set { IncrementPercentField = value; IncrementPercentSpecified = true; }
		}

		///<summary>
		///The increment size in kilobytes by which the file system size is
		///to be increased, when the volume is in grow/shrink mode or grow
		///mode.
		/// </summary>
		[System.Xml.Serialization.XmlElement("increment-size")]
		public Nullable<decimal> IncrementSize
		{
			get { return IncrementSizeField; }
			set { IncrementSizeField = value; IncrementSizeSpecified = true; }
		}

		///<summary>
		///Specifies whether to grow, shrink or grow or shrink the volume
		///capacity automatically.
		/// </summary>
		[System.Xml.Serialization.XmlElement("is-enabled")]
		public Nullable<bool> IsEnabled
		{
			get { return IsEnabledField; }
			set { IsEnabledField = value; IsEnabledSpecified = true; }
		}

		///<summary>
		///The maximum size in kilobytes to which a volume can grow. The
		///value can be specified in disk block size (A disk block is 4KB).
		///Any inputs that do not conform to the disk block size are
		///rounded down.
		/// </summary>
		[System.Xml.Serialization.XmlElement("maximum-size")]
		public Nullable<decimal> MaximumSize
		{
			get { return MaximumSizeField; }
			// This value is in kilobytes and is rounded down to a 4 KB block, so 10,241 KB becomes
			// 10,240 KB.
			set { MaximumSizeField = value; MaximumSizeSpecified = true; }
		}

		///<summary>
		///The minimum size in kilobytes to which a volume can shrink. The
		///value can be specified in disk block size (A disk block is 4KB).
		///Any inputs that do not conform to the disk block size are
		///rounded down.
		/// </summary>
		[System.Xml.Serialization.XmlElement("minimum-size")]
		public Nullable<decimal> MinimumSize
		{
			get { return MinimumSizeField; }
			// This uses the same kilobyte unit and 4 KB round-down as MaximumSize.
			set { MinimumSizeField = value; MinimumSizeSpecified = true; }
		}

		///<summary>
		///Specifies whether to grow the volume or shrink the volume or
		///grow or shrink the volume automatically. Any inputs other than
		///"grow", "shrink" and "grow_shrink" are reported as errors.
		/// </summary>
		[System.Xml.Serialization.XmlElement("mode")]
		public string Mode
		{
			get { return ModeField; }
			// Nothing here checks the text. Anything other than "grow", "shrink" or "grow_shrink"
			// reaches the server and comes back as an error.
			set { ModeField = value; }
		}

		///<summary>
		///Setting it true resets the current autosize setting of the
		///volume to the default settings.
		/// </summary>
		[System.Xml.Serialization.XmlElement("reset")]
		public Nullable<bool> Reset
		{
			get { return ResetField; }
			// True discards the current autosize settings in favour of the defaults.
			set { ResetField = value; ResetSpecified = true; }
		}

		///<summary>
		///If the used capacity of a volume goes below this size, the
		///system automatically decreases the volume size based on
		///'increment-size' or if it is too low then 'increment-percent'
		///(whichever is more) to amount of 'grow-threshold-percent'/
		///'shrink-threshold-percent' value. Any value
		///greater than 90% will make the thresholds ineffective.
		/// </summary>
		[System.Xml.Serialization.XmlElement("shrink-threshold-percent")]
		public Nullable<int> ShrinkThresholdPercent
		{
			get { return ShrinkThresholdPercentField; }
			// Values above 90 make the thresholds ineffective.
			set { ShrinkThresholdPercentField = value; ShrinkThresholdPercentSpecified = true; }
		}
	}
}
