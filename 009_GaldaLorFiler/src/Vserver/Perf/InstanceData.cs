namespace GaldaLor.Filer.Vserver.Perf {
using global::System.Xml.Serialization;
/// <summary>
/// Counter instance data
/// </summary>
[XmlRootAttribute("instance-data")]
public class InstanceData : GaldaLor.NaSerializable {

    /// <summary>
    /// List of counter data
    /// </summary>
    [XmlArray("counters")]
    [XmlArrayItem("counter-data")]
    public CounterData[] Counters {
        // Null when the counters element is absent. Otherwise it holds one entry per counter-data
        // item, in response order.
        get { return this.CountersField; }
        set { this.CountersField = value; }
    }
    private CounterData[] CountersField;

    /// <summary>
    /// Instance name
    /// </summary>
    [XmlElement("name")]
    public string Name {
        get { return this.NameField; }
        set { this.NameField = value; }
    }
    private string NameField;

}
}
