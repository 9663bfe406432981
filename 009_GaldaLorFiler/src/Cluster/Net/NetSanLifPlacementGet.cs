/*
 * Describes a net-san-lif-placement-get request by adapter type, protocol, network names, a node
 * list and a per-node LIF count. The reply lists LifPlacementInfo records under lif-placement.
 */
using GaldaLor;
using System.Xml.Serialization;
namespace GaldaLor.Filer.Cluster.Net {
[XmlRoot("net-san-lif-placement-get")]
public class NetSanLifPlacementGet: NaApi< GaldaLor.Filer.Cluster.Net.NetSanLifPlacementGetResult>  {
[XmlElement("adapter-type")]
public string AdapterType {
    get; set; }
[XmlElement("broadcast-domain")]
public string BroadcastDomain {
    get; set; }
[XmlElement("ipspace-name")]
public string IpspaceName {
    get; set; }
/// <summary>
/// LifsPerNode is an auto-property with no Specified flag, unlike the flagged nullable members
/// elsewhere in these classes.
/// </summary>
[XmlElement("lifs-per-node")]
public long? LifsPerNode {
    get; set; }
/// <summary>
/// One node-name child is written per string in nodelist. A null array writes no nodelist element.
/// </summary>
[XmlArray("nodelist")]
[XmlArrayItem("node-name")]
public string[] Nodelist {
    get; set; }
[XmlElement("protocol")]
public string Protocol {
    get; set; }
[XmlElement("subnet-name")]
public string SubnetName {
    get; set; }
}
[XmlRoot("results")]
public class NetSanLifPlacementGetResult: GaldaLor.ApiResult {
/// <summary>
/// Each lif-placement-info child becomes one LifPlacementInfo entry; with no lif-placement wrapper
/// the array stays null.
/// </summary>
[XmlArray("lif-placement")]
[XmlArrayItem("lif-placement-info")]
public GaldaLor.Filer.Cluster.Net.LifPlacementInfo[] LifPlacement {
    get; set; }
}
}
