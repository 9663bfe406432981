namespace GaldaLor.Filer.Vserver.Perf {
using global::System.Xml.Serialization;
/// <summary>
/// counter information for an object
/// </summary>
[XmlRootAttribute("counter-info")]
public partial class CounterInfo : GaldaLor.NaSerializable {
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDeprecatedSpecified;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsKeySpecified;

    /// <summary>
    /// Base counter name
    /// For &quot;average&quot;, &quot;delta&quot;, and &quot;percent&quot; counters the base counter name
    /// </summary>
    [XmlElement("base-counter")]
    public string BaseCounter {
        // Needed to turn average and percent counters into readable values. For example, an
        // average of 500 over a base of 10 gives 50. A percent of 5000 over a base of 50 gives
        // 5000 / 100 / 50 = 1.
        get { return this.BaseCounterField; }
        set { this.BaseCounterField = value; }
    }
    private string BaseCounterField;

    /// <summary>
    /// Counter description
    /// </summary>
    [XmlElement("desc")]
    public string Desc {
        get { return this.DescField; }
        set { this.DescField = value; }
    }
    private string DescField;

    /// <summary>
    /// Whether the counter is deprecated
    /// </summary>
    [XmlElement("is-deprecated")]
    public bool? IsDeprecated {
        get { return this.IsDeprecatedField; }
        set {
            this.IsDeprecatedField = value;
            this.IsDeprecatedSpecified = true;
        }
    }
    private bool? IsDeprecatedField;

    /// <summary>
    /// Identifies whether this counter is a key counter. Valid values are:
    /// true - This counter is a key counter
    /// false - This counter is not a key counter
    /// </summary>
    [XmlElement("is-key")]
    public bool? IsKey {
        // Any assignment, null included, marks the element as specified.
        get { return this.IsKeyField; }
        set {
            this.IsKeyField = value;
            this.IsKeySpecified = true;
        }
    }
    private bool? IsKeyField;

    /// <summary>
    /// List of labels that this counter supports
    /// </summary>
    [XmlArray("labels")]
    [XmlArrayItem("label-info")]
    public string[] Labels {
        // Null when the labels element is absent.
        get { return this.LabelsField; }
        set { this.LabelsField = value; }
    }
    private string[] LabelsField;

    /// <summary>
    /// Counter name
    /// </summary>
    [XmlElement("name")]
    public string Name {
        get { return this.NameField; }
        set { this.NameField = value; }
    }
    private string NameField;

    /// <summary>
    /// Privilege level required to access this counter
    /// </summary>
    [XmlElement("privilege-level")]
    public string PrivilegeLevel {
        get { return this.PrivilegeLevelField; }
        set { this.PrivilegeLevelField = value; }
    }
    private string PrivilegeLevelField;

    /// <summary>
    /// List of counter properties
    /// Possible values are:
    /// &quot;average&quot; - counter contains a value to be divided by value of base counter
    /// &quot;delta&quot; - counter value contains the value since the last sample
    /// &quot;percent&quot; - counter contains a value to be divided by 100 and divided by value of base counter
    /// &quot;raw&quot; - counter contains raw data
    /// &quot;rate&quot; - counter contains a rate
    /// </summary>
    [XmlElement("properties")]
    public string Properties {
        // Kept as one string. Compare it against the documented names: average, delta, percent,
        // raw and rate.
        get { return this.PropertiesField; }
        set { this.PropertiesField = value; }
    }
    private string PropertiesField;

    /// <summary>
    /// Replacement counter that this counter is being replaced by
    /// </summary>
    [XmlElement("replaced-by")]
    public string ReplacedBy {
        // Names the counter to read instead of this one.
        get { return this.ReplacedByField; }
        set { this.ReplacedByField = value; }
    }
    private string ReplacedByField;

    /// <summary>
    /// Counter data type
    /// </summary>
    [XmlElement("type")]
    public string Type {
        get { return this.TypeField; }
        set { this.TypeField = value; }
    }
    private string TypeField;

    /// <summary>
    /// Counter data unit
    /// </summary>
    [XmlElement("unit")]
    public string Unit {
        get { return this.UnitField; }
        set { this.UnitField = value; }
    }
    private string UnitField;

}
}
