/*
 * Holds a volume's autosize settings as an XML fragment: size limits, an increment, grow and
 * shrink thresholds, an enable flag and a mode string. Each nullable numeric or boolean value is
 * kept in a private field and paired with a public Specified flag. XmlSerializer checks that flag
 * to decide whether the element is written. Calling a property's setter is what raises its flag.
 * Mode is a plain string and needs no flag, because a null string element is simply omitted.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Volume
{
    /// <summary>
    /// Information about a volume's autogrow/autoshrink configuration
    /// </summary>
    [XmlRoot("autosize-info")]
    public partial class AutosizeInfo : NaSerializable
    {
        /// <summary>
        /// Private backing store, so the only way in is the property setter, which keeps the value
        /// and its flag in step.
        /// </summary>
        private int? GrowThresholdPercentField;
        /// <summary>
        /// XmlIgnore keeps this flag out of the XML itself. XmlSerializer links it to
        /// GrowThresholdPercent by the Name-plus-Specified convention, both when writing and when
        /// reading.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
        /// <summary>
        /// Sizes are decimal, so byte counts beyond the long range still fit.
        /// </summary>
        private decimal? IncrementSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncrementSizeSpecified;
        private bool? IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private decimal? MaximumSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumSizeSpecified;
        private decimal? MinimumSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumSizeSpecified;
        private int? ShrinkThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;
        /// <summary>
        /// Threshold percentage where grow is triggered
        /// </summary>
        [XmlElement("grow-threshold-percent")]
        public int? GrowThresholdPercent
        {
            get { return GrowThresholdPercentField; }
            set
            {
                GrowThresholdPercentField = value;
                // Any assignment raises the flag, including null, and nothing here lowers it
                // again. To drop the element, set GrowThresholdPercentSpecified to false directly.
                GrowThresholdPercentSpecified = true;
            }
        }

        /// <summary>
        /// Number of bytes to grow/shrink the volume
        /// </summary>
        [XmlElement("increment-size")]
        public decimal? IncrementSize
        {
            get { return IncrementSizeField; }
            set
            {
                IncrementSizeField = value;
                // For example, IncrementSize = 1073741824 writes increment-size, while a property
                // that was never set leaves the element out.
                IncrementSizeSpecified = true;
            }
        }

        /// <summary>
        /// Whether autosizing is enabled
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled
        {
            get { return IsEnabledField; }
            set
            {
                IsEnabledField = value;
                // Without the flag, an explicit false could not be told apart from a value that
                // was never set, and it would not be sent.
                IsEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Maximum size limit for volume autosize
        /// </summary>
        [XmlElement("maximum-size")]
        public decimal? MaximumSize
        {
            get { return MaximumSizeField; }
            set
            {
                MaximumSizeField = value;
                MaximumSizeSpecified = true;
            }
        }

        /// <summary>
        /// Minimum size limit for volume autoshrink
        /// </summary>
        [XmlElement("minimum-size")]
        public decimal? MinimumSize
        {
            get { return MinimumSizeField; }
            set
            {
                MinimumSizeField = value;
                MinimumSizeSpecified = true;
            }
        }

        /// <summary>
        /// 'grow', 'grow_shrink', or 'off'
        /// </summary>
        [XmlElement("mode")]
        public string Mode { get; set; }

        /// <summary>
        /// Threshold percentage where shrink is triggered
        /// </summary>
        [XmlElement("shrink-threshold-percent")]
        public int? ShrinkThresholdPercent
        {
            get { return ShrinkThresholdPercentField; }
            set
            {
                ShrinkThresholdPercentField = value;
                ShrinkThresholdPercentSpecified = true;
            }
        }
    }
}
