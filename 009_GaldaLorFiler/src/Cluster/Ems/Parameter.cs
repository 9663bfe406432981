namespace GaldaLor.Filer.Cluster.Ems {
/// <summary>
/// Utility class for storing name value pairs in an event parameter table
///*Attributes*: required
/// </summary>
[global::System.Xml.Serialization.XmlRoot("parameter")]
public partial class Parameter : global::GaldaLor.NaSerializable {
    private string NameField;
    private string ValueField;
    /// <summary>
    /// The parameter name
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("name")]
    public string Name {
        // The name and the value are both plain strings, whatever the parameter's real type.
        get {
            return NameField;
        }
        set {
            NameField = value;
        }
    }

    /// <summary>
    /// The parameter value
    /// </summary>
    [global::System.Xml.Serialization.XmlElement("value")]
    public string Value {
        get {
            return ValueField;
        }
        set {
            ValueField = value;
        }
    }
}
}
