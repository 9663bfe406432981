/*
 * Maps autosupport-destinations-info: a node name plus a destinations list whose entries are each
 * wrapped in a string element.
 */
namespace GaldaLor.Filer.Cluster.Autosupport {
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    [XmlRoot("autosupport-destinations-info")]
    public class AutosupportDestinationsInfo : NaSerializable {
        [XmlArray("destinations")]
        [XmlArrayItem("string")]
        public string[] Destinations { get; set; }

        [XmlElement("node-name")]
        public string NodeName { get; set; }
    }
}
