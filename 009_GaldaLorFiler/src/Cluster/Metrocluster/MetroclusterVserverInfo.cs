/*
 * Maps a metrocluster-vserver-info element onto six string properties, each left out of the XML
 * when null and left null when absent on read.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Metrocluster {
[XmlRoot("metrocluster-vserver-info")]
public class MetroclusterVserverInfo: NaSerializable {
[XmlElement("cluster")]
public string Cluster {
    get; set; }
[XmlElement("configuration-state")]
public string ConfigurationState {
    get; set; }
[XmlElement("failed-reason")]
public string FailedReason {
    get; set; }
/// <summary>
/// FailedRow is a string like the rest, so any value the reply holds here stays as unparsed text.
/// </summary>
[XmlElement("failed-row")]
public string FailedRow {
    get; set; }
[XmlElement("partner-vserver")]
public string PartnerVserver {
    get; set; }
[XmlElement("vserver")]
public string Vserver {
    get; set; }
}
}
