/*
 * Request model for volume-autosize-set, serialized under that root and answered by
 * VolumeAutosizeSetResult, which has no members. It takes a volume string, size strings for
 * increment, minimum and maximum, a mode string, two integer thresholds and two booleans. Each
 * value-typed member has a Specified flag that gates its element, so a request sends only what was
 * assigned. No member checks ranges or that the minimum stays below the maximum.
 */
namespace GaldaLor.Filer.Vserver.Volume
{
	using global::System;
	using global::System.IO;
	using global::System.Xml.Serialization;
	using global::System.Xml;
	using global::System.Xml.Schema;
	using global::System.Collections;
	using GaldaLor;
    
    
    /// <summary>
    ///[ZAPI] volume-autosize-set API
    /// </summary>
    [XmlRoot("volume-autosize-set")]
    public partial class VolumeAutosizeSet : NaApi<VolumeAutosizeSetResult>
    {
        /// <summary>
        /// No check keeps this within 0 to 100; whatever is assigned is sent.
        /// </summary>
        private Nullable<int> GrowThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
        /// <summary>
        /// Sizes are strings, so their units and format are whatever the caller writes.
        /// </summary>
        private string IncrementSizeField;
        private Nullable<bool> IsEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private string MaximumSizeField;
        private string MinimumSizeField;
        /// <summary>
        /// Free text; no fixed set of modes is enforced.
        /// </summary>
        private string ModeField;
        /// <summary>
        /// Reset has its own flag, so leaving it unset sends no reset element at all.
        /// </summary>
        private Nullable<bool> ResetField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResetSpecified;
        /// <summary>
        /// Not compared with GrowThresholdPercent, so any pair of values is sent.
        /// </summary>
        private Nullable<int> ShrinkThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;
        /// <summary>
        /// Null omits the volume element; nothing here requires it.
        /// </summary>
        private string VolumeField;

        /// <summary>
        ///Attribute: grow-threshold-percent
        /// </summary>
        [XmlElement("grow-threshold-percent")]
        public Nullable<int> GrowThresholdPercent
        {
            get { return this.GrowThresholdPercentField; }
            set
            {
                this.GrowThresholdPercentField = value;
                // Raised for null as well, so clear GrowThresholdPercentSpecified to drop the
                // element.
                this.GrowThresholdPercentSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: increment-size
        /// </summary>
        [XmlElement("increment-size")]
        public string IncrementSize
        {
            get { return this.IncrementSizeField; }
            set { this.IncrementSizeField = value; }
        }


        /// <summary>
        ///Attribute: is-enabled
        /// </summary>
        [XmlElement("is-enabled")]
        public Nullable<bool> IsEnabled
        {
            get { return this.IsEnabledField; }
            set
            {
                this.IsEnabledField = value;
                this.IsEnabledSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: maximum-size
        /// </summary>
        [XmlElement("maximum-size")]
        public string MaximumSize
        {
            get { return this.MaximumSizeField; }
            set { this.MaximumSizeField = value; }
        }


        /// <summary>
        ///Attribute: minimum-size
        /// </summary>
        [XmlElement("minimum-size")]
        public string MinimumSize
        {
            get { return this.MinimumSizeField; }
            set { this.MinimumSizeField = value; }
        }


        /// <summary>
        ///Attribute: mode
        /// </summary>
        [XmlElement("mode")]
        public string Mode
        {
            get { return this.ModeField; }
            set { this.ModeField = value; }
        }


        /// <summary>
        ///Attribute: reset
        /// </summary>
        [XmlElement("reset")]
        public Nullable<bool> Reset
        {
            get { return this.ResetField; }
            set
            {
                this.ResetField = value;
                this.ResetSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: shrink-threshold-percent
        /// </summary>
        [XmlElement("shrink-threshold-percent")]
        public Nullable<int> ShrinkThresholdPercent
        {
            get { return this.ShrinkThresholdPercentField; }
            set
            {
                this.ShrinkThresholdPercentField = value;
                this.ShrinkThresholdPercentSpecified = true;
            }
        }


        /// <summary>
        ///Attribute: volume
        /// </summary>
        [XmlElement("volume")]
        public string Volume
        {
            get { return this.VolumeField; }
            set { this.VolumeField = value; }
        }


	}


}
