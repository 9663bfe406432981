/*
 * Builds the net-interface-modify request, which NaApi binds to NetInterfaceModifyResult, as a
 * flat set of elements. String settings include address, netmask, home node and port, failover
 * group and policy, firewall policy, subnet, vserver and wwpn. There are also five bool? switches
 * and one long? netmask length. Strings are omitted while null. Each of the six nullable members
 * has a public XmlIgnore Specified flag that its setter raises, so a switch that was never
 * assigned is left out rather than sent as false.
 */
using System.Xml.Serialization;
using GaldaLor;
using GaldaLor.Filer.Cluster;
using GaldaLor.Filer.Cluster.Net;

namespace GaldaLor.Filer.Cluster.Net {
[XmlRootAttribute("net-interface-modify")]
public partial class NetInterfaceModify : NaApi <NetInterfaceModifyResult>
{
    private string AddressField;
    private string AdministrativeStatusField;
    private string CommentField;
    private string DnsDomainNameField;
    private string FailoverGroupField;
    private string FailoverPolicyField;
    private string FirewallPolicyField;
    private bool? ForceSubnetAssociationField;
    /// <summary>
    /// Starts false, so force-subnet-association is not written until ForceSubnetAssociation is
    /// assigned, and assigning null afterwards keeps the flag true.
    /// </summary>
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceSubnetAssociationSpecified;
    private string HomeNodeField;
    private string HomePortField;
    private string InterfaceNameField;
    private bool? IsAutoRevertField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsAutoRevertSpecified;
    private bool? IsDnsUpdateEnabledField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsDnsUpdateEnabledSpecified;
    private bool? IsIpv4LinkLocalField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsIpv4LinkLocalSpecified;
    private bool? ListenForDnsQueryField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ListenForDnsQuerySpecified;
    /// <summary>
    /// Netmask is a string and NetmaskLength a long?. The string is written whenever it is non-null
    /// and the length whenever its flag is set, so both can go out in the same request.
    /// </summary>
    private string NetmaskField;
    private long? NetmaskLengthField;
    [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetmaskLengthSpecified;
    private string RoutingGroupNameField;
    private string SubnetNameField;
    /// <summary>
    /// UseFailoverGroup is a string here, not a bool?, so it has no flag and is omitted while null.
    /// </summary>
    private string UseFailoverGroupField;
    private string VserverField;
    private string WwpnField;
    [XmlElement("address")]
    public string Address {
      get { return AddressField; }
      set { AddressField = value; }
    }
    
    [XmlElement("administrative-status")]
    public string AdministrativeStatus {
      get { return AdministrativeStatusField; }
      set { AdministrativeStatusField = value; }
    }
    
    [XmlElement("comment")]
    public string Comment {
      get { return CommentField; }
      set { CommentField = value; }
    }
    
    [XmlElement("dns-domain-name")]
    public string DnsDomainName {
      get { return DnsDomainNameField; }
      set { DnsDomainNameField = value; }
    }
    
    [XmlElement("failover-group")]
    public string FailoverGroup {
      get { return FailoverGroupField; }
      set { FailoverGroupField = value; }
    }
    
    [XmlElement("failover-policy")]
    public string FailoverPolicy {
      get { return FailoverPolicyField; }
      set { FailoverPolicyField = value; }
    }
    
    [XmlElement("firewall-policy")]
    public string FirewallPolicy {
      get { return FirewallPolicyField; }
      set { FirewallPolicyField = value; }
    }
    
    [XmlElement("force-subnet-association")]
    public bool? ForceSubnetAssociation {
      get { return ForceSubnetAssociationField; }
      set { ForceSubnetAssociationField = value;
        ForceSubnetAssociationSpecified = true; }
    }
    
    [XmlElement("home-node")]
    public string HomeNode {
      get { return HomeNodeField; }
      set { HomeNodeField = value; }
    }
    
    [XmlElement("home-port")]
    public string HomePort {
      get { return HomePortField; }
      set { HomePortField = value; }
    }
    
    [XmlElement("interface-name")]
    public string InterfaceName {
      get { return InterfaceNameField; }
      set { InterfaceNameField = value; }
    }
    
    /// <summary>
    /// Like the other four switches, assigning false still sets IsAutoRevertSpecified, so an
    /// explicit false is written while an untouched switch is not.
    /// </summary>
    [XmlElement("is-auto-revert")]
    public bool? IsAutoRevert {
      get { return IsAutoRevertField; }
      set { IsAutoRevertField = value;
        IsAutoRevertSpecified = true; }
    }
    
    [XmlElement("is-dns-update-enabled")]
    public bool? IsDnsUpdateEnabled {
      get { return IsDnsUpdateEnabledField; }
      set { IsDnsUpdateEnabledField = value;
        IsDnsUpdateEnabledSpecified = true; }
    }
    
    [XmlElement("is-ipv4-link-local")]
    public bool? IsIpv4LinkLocal {
      get { return IsIpv4LinkLocalField; }
      set { IsIpv4LinkLocalField = value;
        IsIpv4LinkLocalSpecified = true; }
    }
    
    /// <summary>
    /// Follows the same flag rule, and a set value is written as the XML boolean text true or
    /// false.
    /// </summary>
    [XmlElement("listen-for-dns-query")]
    public bool? ListenForDnsQuery {
      get { return ListenForDnsQueryField; }
      set { ListenForDnsQueryField = value;
        ListenForDnsQuerySpecified = true; }
    }
    
    [XmlElement("netmask")]
    public string Netmask {
      get { return NetmaskField; }
      set { NetmaskField = value; }
    }
    
    /// <summary>
    /// For example, NetmaskLength = 24 sets NetmaskLengthSpecified and writes
    /// &lt;netmask-length&gt;24&lt;/netmask-length&gt;.
    /// </summary>
    [XmlElement("netmask-length")]
    public long? NetmaskLength {
      get { return NetmaskLengthField; }
      set { NetmaskLengthField = value;
        NetmaskLengthSpecified = true; }
    }
    
    [XmlElement("routing-group-name")]
    public string RoutingGroupName {
      get { return RoutingGroupNameField; }
      set { RoutingGroupNameField = value; }
    }
    
    [XmlElement("subnet-name")]
    public string SubnetName {
      get { return SubnetNameField; }
      set { SubnetNameField = value; }
    }
    
    [XmlElement("use-failover-group")]
    public string UseFailoverGroup {
      get { return UseFailoverGroupField; }
      set { UseFailoverGroupField = value; }
    }
    
    [XmlElement("vserver")]
    public string Vserver {
      get { return VserverField; }
      set { VserverField = value; }
    }
    
    /// <summary>
    /// Stored and written exactly as given, and no format is checked here.
    /// </summary>
    [XmlElement("wwpn")]
    public string Wwpn {
      get { return WwpnField; }
      set { WwpnField = value; }
    }
}
}
