/*
 * Reply for volume-autosize-get, read from a results element. The increment, maximum and minimum
 * sizes and the mode come back as raw strings with no parsing here. The enabled state is a
 * nullable bool. The grow and shrink thresholds are nullable ints, each paired with a Specified
 * flag.
 */
using System.Xml.Serialization;
using System.Xml.Schema;
using GaldaLor;
using GaldaLor.Filer.Vserver.Volume;

namespace GaldaLor.Filer.Vserver.Volume
{
	/// <remarks/>
	[XmlRoot("results")]
	public partial class VolumeAutosizeGetResult : ApiResult
	{
		private int? GrowThresholdPercentField;
		/// <summary>
		/// Becomes true when grow-threshold-percent is present in the reply or when
		/// GrowThresholdPercent is assigned. False means no value was supplied.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
		/// <summary>
		/// Size strings are passed through unchanged, so any unit or number format is left for the
		/// caller to interpret.
		/// </summary>
		private string IncrementSizeField;
		/// <summary>
		/// IsEnabled has no Specified flag, unlike the two threshold percents.
		/// </summary>
		private bool? IsEnabledField;
		private string MaximumSizeField;
		private string MinimumSizeField;
		private string ModeField;
		private int? ShrinkThresholdPercentField;
		/// <summary>
		/// Works the same way as GrowThresholdPercentSpecified, but for shrink-threshold-percent.
		/// </summary>
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;

		/// <remarks/>
		[XmlElement("grow-threshold-percent")]
		public int? GrowThresholdPercent
		{
			get
			{
				return this.GrowThresholdPercentField;
			}
			set
			{
				this.GrowThresholdPercentField = value;
				this.GrowThresholdPercentSpecified = true;
			}
		}

		/// <remarks/>
		[XmlElement("increment-size")]
		public string IncrementSize
		{
			get
			{
				return this.IncrementSizeField;
			}
			set
			{
			    this.IncrementSizeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("is-enabled")]
		public bool? IsEnabled
		{
			get
			{
				return this.IsEnabledField;
			}
			set
			{
			    this.IsEnabledField = value;
			}
		}

		/// <remarks/>
		[XmlElement("maximum-size")]
		public string MaximumSize
		{
			get
			{
				return this.MaximumSizeField;
			}
			set
			{
			    this.MaximumSizeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("minimum-size")]
		public string MinimumSize
		{
			get
			{
				return this.MinimumSizeField;
			}
			set
			{
			    this.MinimumSizeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("mode")]
		public string Mode
		{
			get
			{
				return this.ModeField;
			}
			set
			{
			    this.ModeField = value;
			}
		}

		/// <remarks/>
		[XmlElement("shrink-threshold-percent")]
		public int? ShrinkThresholdPercent
		{
			get
			{
				return this.ShrinkThresholdPercentField;
			}
			set
			{
				this.ShrinkThresholdPercentField = value;
				this.ShrinkThresholdPercentSpecified = true;
			}
		}
	}
}
