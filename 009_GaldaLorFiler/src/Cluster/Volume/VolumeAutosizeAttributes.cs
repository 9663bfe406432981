/*
 * Maps volume-autosize-attributes to nine optional settings: percentages as int?, sizes as
 * decimal?, flags as bool? and a mode string. Each value-typed setting has a public XmlIgnore'd
 * Specified flag that its setter raises, and XmlSerializer writes the element only when that flag
 * is true. Mode is a string and is written whenever it is not null.
 */
namespace GaldaLor.Filer.Cluster.Volume {
    using global::System.Xml.Serialization;


    [XmlRoot("volume-autosize-attributes")]
    public partial class VolumeAutosizeAttributes : NaSerializable {
      /// <summary>
      /// Percent values carry no range check here, so 150 or -5 is written exactly as given.
      /// </summary>
      private int? GrowThresholdPercentField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GrowThresholdPercentSpecified;
      private int? IncrementPercentField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncrementPercentSpecified;
      private decimal? IncrementSizeField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IncrementSizeSpecified;
      private bool? IsEnabledField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
      /// <summary>
      /// Nothing compares MaximumSize with MinimumSize; an assigned minimum above the maximum is
      /// sent unchanged.
      /// </summary>
      private decimal? MaximumSizeField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaximumSizeSpecified;
      private decimal? MinimumSizeField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumSizeSpecified;
      private string ModeField;
      private bool? ResetField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ResetSpecified;
      private int? ShrinkThresholdPercentField;
      [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ShrinkThresholdPercentSpecified;

      [XmlElement("grow-threshold-percent")]
      public int? GrowThresholdPercent {
          get{return  this.GrowThresholdPercentField; }
          set{this.GrowThresholdPercentField = value;  GrowThresholdPercentSpecified = true;}
      }
      [XmlElement("increment-percent")]
      public int? IncrementPercent {
          get{return  this.IncrementPercentField; }
          set{this.IncrementPercentField = value;  IncrementPercentSpecified = true;}
      }
      [XmlElement("increment-size")]
      public decimal? IncrementSize {
          get{return  this.IncrementSizeField; }
          set{this.IncrementSizeField = value;  IncrementSizeSpecified = true;}
      }
      [XmlElement("is-enabled")]
      public bool? IsEnabled {
          get{return  this.IsEnabledField; }
          // Example: IsEnabled = false raises IsEnabledSpecified, so is-enabled is written with
          // false; never assigning it leaves the flag false and the element out.
          set{this.IsEnabledField = value;  IsEnabledSpecified = true;}
      }
      [XmlElement("maximum-size")]
      public decimal? MaximumSize {
          get{return  this.MaximumSizeField; }
          set{this.MaximumSizeField = value;  MaximumSizeSpecified = true;}
      }
      [XmlElement("minimum-size")]
      public decimal? MinimumSize {
          get{return  this.MinimumSizeField; }
          set{this.MinimumSizeField = value;  MinimumSizeSpecified = true;}
      }
      [XmlElement("mode")]
      public string Mode {
          get{return  this.ModeField; }
          set{this.ModeField = value; }
      }
      [XmlElement("reset")]
      public bool? Reset {
          get{return  this.ResetField; }
          // Reset follows the same rule; setting ResetSpecified back to false after assignment
          // removes the reset element again without clearing the value.
          set{this.ResetField = value;  ResetSpecified = true;}
      }
      [XmlElement("shrink-threshold-percent")]
      public int? ShrinkThresholdPercent {
          get{return  this.ShrinkThresholdPercentField; }
          set{this.ShrinkThresholdPercentField = value;  ShrinkThresholdPercentSpecified = true;}
      }
    }
}
