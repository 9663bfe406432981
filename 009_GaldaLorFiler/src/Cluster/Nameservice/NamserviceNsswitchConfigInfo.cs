/*
 * Maps a namservice-nsswitch-config-info element: a database name, a vserver name and an ordered
 * source list.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Nameservice {
[XmlRoot("namservice-nsswitch-config-info")]
public class NamserviceNsswitchConfigInfo: NaSerializable {
[XmlElement("nameservice-database")]
public string NameserviceDatabase {
    get; set; }
/// <summary>
/// One nss-source-type child is written per string in array order, and reading back preserves that
/// order.
/// </summary>
[XmlArray("nameservice-sources")]
[XmlArrayItem("nss-source-type")]
public string[] NameserviceSources {
    get; set; }
[XmlElement("vserver-name")]
public string VserverName {
    get; set; }
}
}
