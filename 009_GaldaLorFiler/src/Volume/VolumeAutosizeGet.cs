namespace GaldaLor.Filer.Volume {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// The autosize properties for a volume.
    /// </summary>
    [XmlRoot("volume-autosize-get")]
    public partial class VolumeAutosizeGet : NaApi<VolumeAutosizeGetResult> {
        private string VolumeField;
        
        /// <summary>
        /// The name of the volume for which the options are to be retrieved.
        /// </summary>
        [XmlElement("volume", IsNullable=false)]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                // With IsNullable false, a null name leaves the volume element out of the request
                // entirely.
                this.VolumeField = value;
            }
        }
    }
    
    /// <summary>
    /// The output of volume-autosize-get.
    /// </summary>
    [XmlRoot("results")]
    public partial class VolumeAutosizeGetResult : ApiResult {
        private int? GrowThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
        private string IncrementSizeField;
        private bool? IsEnabledField;
        private string MaximumSizeField;
        private string MinimumSizeField;
        private string ModeField;
        private int? ShrinkThresholdPercentField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;
        
        /// <summary>
        /// Usage percent of a volume at which the volume grows.
        /// </summary>
        [XmlElement("grow-threshold-percent")]
        public int? GrowThresholdPercent {
            get {
                return this.GrowThresholdPercentField;
            }
            set {
                this.GrowThresholdPercentField = value;
                // Percent of used space, from 0 to 100. For example, 85 grows the volume once it
                // is 85% full. The specified mark is set on every assignment, null included.
                this.GrowThresholdPercentSpecified = true;
            }
        }
        
        /// <summary>
        /// The increment size by which the volume grows.
        /// </summary>
        [XmlElement("increment-size", IsNullable=false)]
        public string IncrementSize {
            get {
                return this.IncrementSizeField;
            }
            set {
                // Kept as the reply's text with its size suffix. Nothing here parses it into a
                // number.
                this.IncrementSizeField = value;
            }
        }
        
        /// <summary>
        /// <i>'true'</i> if autosizing is enabled for the given volume.
        /// <i>'false'</i> otherwise.
        /// </summary>
        [XmlElement("is-enabled")]
        public bool? IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                // Null means the reply carried no is-enabled element, which is not the same as
                // false.
                this.IsEnabledField = value;
            }
        }
        
        /// <summary>
        /// The maximum size up to which a volume can grow.
        /// </summary>
        [XmlElement("maximum-size", IsNullable=false)]
        public string MaximumSize {
            get {
                return this.MaximumSizeField;
            }
            set {
                // Text as reported, like IncrementSize. Growth stops at this size in both grow and
                // grow_shrink modes.
                this.MaximumSizeField = value;
            }
        }
        
        /// <summary>
        /// The minimum size below which a volume can shrink.
        /// </summary>
        [XmlElement("minimum-size", IsNullable=false)]
        public string MinimumSize {
            get {
                return this.MinimumSizeField;
            }
            set {
                this.MinimumSizeField = value;
            }
        }
        
        /// <summary>
        /// The autosize mode of a volume. 
        /// If the autosize mode is 'grow', the volume
        /// increases in size whenever the used space in the volume crosses the
        /// specified threshold, or the available space falls below a specified
        /// limit. If the autosize mode is 'grow_shrink', in addition to the
        /// grow operation, the volume also reduces its size when the used space
        /// in the volume falls below the specfied threshold. With either
        /// setting the volume grows in size as needed, but will never exceed
        /// the <i>'maximum-size' </i>setting.
        /// <br>
        /// Possible values:
        /// <ul>
        /// <li> "off" - Autosizing is not being performed on the volume.
        /// <li> "grow" - The volume grows automatically as needed up to the
        /// maximum size. </ul>
        /// <b>Default value: off</b>
        /// </summary>
        [XmlElement("mode", IsNullable=false)]
        public string Mode {
            get {
                return this.ModeField;
            }
            set {
                // Plain text, compared as strings. The described values include "off", "grow" and
                // "grow_shrink", and nothing here checks the value against them.
                this.ModeField = value;
            }
        }
        
        /// <summary>
        /// Usage percent of a volume at which the volume shrinks. Specifying
        /// the shrink-threshold-percentage will take effect only when the mode
        /// is set to 'grow_shrink'.
        /// </summary>
        [XmlElement("shrink-threshold-percent")]
        public int? ShrinkThresholdPercent {
            get {
                return this.ShrinkThresholdPercentField;
            }
            set {
                this.ShrinkThresholdPercentField = value;
                // Takes effect only when Mode is "grow_shrink". For example, 40 with grow_shrink
                // shrinks the volume once used space falls below 40%.
                this.ShrinkThresholdPercentSpecified = true;
            }
        }
    }
}
