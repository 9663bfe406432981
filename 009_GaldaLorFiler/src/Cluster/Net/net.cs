/*
 * Defines networking shapes: VLAN, DNS and LIF placement records, an options query with no inputs,
 * an iterative IP-space query and an ARP lookup. Each request derives from NaApi with its result
 * class as the type argument, and each result is read from a <results> root. Nullable value
 * members that have a Specified companion are emitted only after their setter has run, and list
 * members use XmlArray wrappers with named item elements. Reference members are omitted when null.
 */
using System.Xml.Serialization;
using GaldaLor;
using System.Xml;
namespace GaldaLor.Filer.Cluster.Net {
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;vlan-info&gt;
    /// </summary>
    [XmlRootAttribute("vlan-info")]
    public partial class VlanInfo :
        GaldaLor.NaSerializable {
        /// <summary>
        /// GvrpEnabled is the one flagged member of VlanInfo. The node, interface and
        /// parent-interface strings need no flag, because a null value already keeps them out of
        /// the XML.
        /// </summary>
        private bool? GvrpEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GvrpEnabledSpecified;
        private string InterfaceNameField;
        private string NodeField;
        private string ParentInterfaceField;
        /// <summary>
        /// Vlanid is a nullable long with no Specified companion, so its setter raises no flag,
        /// unlike GvrpEnabled's.
        /// </summary>
        private long? VlanidField;
  
        /// <summary>
        /// &lt;gvrp-enabled&gt;
        /// </summary>
        [XmlElement("gvrp-enabled")]
        public bool? GvrpEnabled {
            get { return this.GvrpEnabledField; }
            // Assigning false still raises GvrpEnabledSpecified, so an explicit false is sent,
            // while an untouched property sends nothing.
            set { this.GvrpEnabledField = value; this.GvrpEnabledSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;interface-name&gt;
        /// </summary>
        [XmlElement("interface-name")]
        public string InterfaceName {
            get { return this.InterfaceNameField; }
            set { this.InterfaceNameField = value; }
        }
  
        /// <summary>
        /// &lt;node&gt;
        /// </summary>
        [XmlElement("node")]
        public string Node {
            get { return this.NodeField; }
            set { this.NodeField = value; }
        }
  
        /// <summary>
        /// &lt;parent-interface&gt;
        /// </summary>
        [XmlElement("parent-interface")]
        public string ParentInterface {
            get { return this.ParentInterfaceField; }
            set { this.ParentInterfaceField = value; }
        }
  
        /// <summary>
        /// &lt;vlanid&gt;
        /// </summary>
        [XmlElement("vlanid")]
        public long? Vlanid {
            get { return this.VlanidField; }
            set { this.VlanidField = value; }
        }
    }
  
    //===========================================================================
    // Custom APIs defined for this wsdl
    /// <summary>
    /// &lt;net-options-get&gt;
    /// </summary>
    [XmlRootAttribute("net-options-get")]
    public class NetOptionsGet :
        NaApi<NetOptionsGetResult> {
  
    }
  
    /// <summary>
    /// Result for &lt;net-options-get&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetOptionsGetResult :
        ApiResult {
        /// <summary>
        /// NetOptionsGet declares no request members. All returned data arrives inside this single
        /// net-options element, and the property stays null when the reply lacks it.
        /// </summary>
        private NetOptions NetOptionsField;
  
        /// <summary>
        /// &lt;net-options&gt;
        /// </summary>
        [XmlElement("net-options")]
        public NetOptions NetOptions {
            get { return this.NetOptionsField; }
            set { this.NetOptionsField = value; }
        }
    }
  
    /// <summary>
    /// &lt;net-ipspaces-get-iter&gt;
    /// </summary>
    [XmlRootAttribute("net-ipspaces-get-iter")]
    public partial class NetIpspacesGetIter :
        NaApi<NetIpspacesGetIterResult> {
        /// <summary>
        /// DesiredAttributes and Query share NetIpspacesInfo, which is also the item type of the
        /// result's AttributesList.
        /// </summary>
        private NetIpspacesInfo DesiredAttributesField;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private NetIpspacesInfo QueryField;
        private string TagField;
  
        /// <summary>
        /// &lt;desired-attributes&gt;
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetIpspacesInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
  
        /// <summary>
        /// &lt;max-records&gt;
        /// </summary>
        [XmlElement("max-records")]
        public long? MaxRecords {
            get { return this.MaxRecordsField; }
            // The max-records element appears only after this setter has run; assigning null still
            // raises the flag.
            set { this.MaxRecordsField = value; this.MaxRecordsSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;query&gt;
        /// </summary>
        [XmlElement("query")]
        public NetIpspacesInfo Query {
            get { return this.QueryField; }
            set { this.QueryField = value; }
        }
  
        /// <summary>
        /// &lt;tag&gt;
        /// </summary>
        [XmlElement("tag")]
        public string Tag {
            get { return this.TagField; }
            set { this.TagField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;net-ipspaces-get-iter&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetIpspacesGetIterResult :
        ApiResult {
        /// <summary>
        /// Entries are read from &lt;net-ipspaces-info&gt; children under &lt;attributes-list&gt;.
        /// If the wrapper is absent, the array stays null.
        /// </summary>
        private NetIpspacesInfo[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// The record count carries no flag; it is null when num-records is missing from the reply.
        /// </summary>
        private long? NumRecordsField;
  
        /// <summary>
        /// &lt;attributes-list&gt;
        /// </summary>
        [XmlArray("attributes-list")]
        [XmlArrayItem("net-ipspaces-info")]
        public NetIpspacesInfo[] AttributesList {
            get { return this.AttributesListField; }
            set { this.AttributesListField = value; }
        }
  
        /// <summary>
        /// &lt;next-tag&gt;
        /// </summary>
        [XmlElement("next-tag")]
        public string NextTag {
            get { return this.NextTagField; }
            set { this.NextTagField = value; }
        }
  
        /// <summary>
        /// &lt;num-records&gt;
        /// </summary>
        [XmlElement("num-records")]
        public long? NumRecords {
            get { return this.NumRecordsField; }
            set { this.NumRecordsField = value; }
        }
    }
  
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;net-dns-info&gt;
    /// </summary>
    [XmlRootAttribute("net-dns-info")]
    public partial class NetDnsInfo :
        GaldaLor.NaSerializable {
        /// <summary>
        /// Attempts and Timeout are int, whereas the other counts in these files are long. A reply
        /// value beyond the Int32 range makes deserialization throw instead of wrapping around.
        /// </summary>
        private int? AttemptsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool AttemptsSpecified;
        private string DnsStateField;
        /// <summary>
        /// Serialized as &lt;domains&gt; holding one &lt;string&gt; element per entry. NameServers
        /// wraps &lt;ip-address&gt; items instead. Both stay plain strings, so no domain or address
        /// format is checked here.
        /// </summary>
        private string[] DomainsField;
        private string[] NameServersField;
        private int? TimeoutField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TimeoutSpecified;
        private string VserverNameField;
  
        /// <summary>
        /// &lt;attempts&gt;
        /// </summary>
        [XmlElement("attempts")]
        public int? Attempts {
            get { return this.AttemptsField; }
            // As with every flagged setter in these classes, assigning null still sets
            // AttemptsSpecified to true.
            set { this.AttemptsField = value; this.AttemptsSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;dns-state&gt;
        /// </summary>
        [XmlElement("dns-state")]
        public string DnsState {
            // DnsState is a free string; the class does not restrict it to any set of values.
            get { return this.DnsStateField; }
            set { this.DnsStateField = value; }
        }
  
        /// <summary>
        /// &lt;domains&gt;
        /// </summary>
        [XmlArray("domains")]
        [XmlArrayItem("string")]
        public string[] Domains {
            get { return this.DomainsField; }
            set { this.DomainsField = value; }
        }
  
        /// <summary>
        /// &lt;name-servers&gt;
        /// </summary>
        [XmlArray("name-servers")]
        [XmlArrayItem("ip-address")]
        public string[] NameServers {
            get { return this.NameServersField; }
            set { this.NameServersField = value; }
        }
  
        /// <summary>
        /// &lt;timeout&gt;
        /// </summary>
        [XmlElement("timeout")]
        public int? Timeout {
            get { return this.TimeoutField; }
            set { this.TimeoutField = value; this.TimeoutSpecified = true; } 
        }
  
        /// <summary>
        /// &lt;vserver-name&gt;
        /// </summary>
        [XmlElement("vserver-name")]
        public string VserverName {
            get { return this.VserverNameField; }
            set { this.VserverNameField = value; }
        }
    }
  
    /// <summary>
    /// &lt;net-arp-get&gt;
    /// </summary>
    [XmlRootAttribute("net-arp-get")]
    public partial class NetArpGet :
        NaApi<NetArpGetResult> {
        /// <summary>
        /// The lookup input is a remotehost string and a vserver string, with a NetArpInfo under
        /// desired-attributes. All three are references and are omitted when null.
        /// </summary>
        private NetArpInfo DesiredAttributesField;
        private string RemotehostField;
        private string VserverField;
  
        /// <summary>
        /// &lt;desired-attributes&gt;
        /// </summary>
        [XmlElement("desired-attributes")]
        public NetArpInfo DesiredAttributes {
            get { return this.DesiredAttributesField; }
            set { this.DesiredAttributesField = value; }
        }
  
        /// <summary>
        /// &lt;remotehost&gt;
        /// </summary>
        [XmlElement("remotehost")]
        public string Remotehost {
            get { return this.RemotehostField; }
            set { this.RemotehostField = value; }
        }
  
        /// <summary>
        /// &lt;vserver&gt;
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get { return this.VserverField; }
            set { this.VserverField = value; }
        }
    }
  
    /// <summary>
    /// Result for &lt;net-arp-get&gt;
    /// </summary>
    [XmlRootAttribute("results")]
    public partial class NetArpGetResult :
        ApiResult {
        /// <summary>
        /// The reply holds a NetArpInfo under attributes alongside top-level ipspace and mac
        /// strings. Each of these stays null when its element is missing.
        /// </summary>
        private NetArpInfo AttributesField;
        private string IpspaceField;
        private string MacField;
  
        /// <summary>
        /// &lt;attributes&gt;
        /// </summary>
        [XmlElement("attributes")]
        public NetArpInfo Attributes {
            get { return this.AttributesField; }
            set { this.AttributesField = value; }
        }
  
        /// <summary>
        /// &lt;ipspace&gt;
        /// </summary>
        [XmlElement("ipspace")]
        public string Ipspace {
            get { return this.IpspaceField; }
            set { this.IpspaceField = value; }
        }
  
        /// <summary>
        /// &lt;mac&gt;
        /// </summary>
        [XmlElement("mac")]
        public string Mac {
            get { return this.MacField; }
            set { this.MacField = value; }
        }
    }
  
    //===========================================================================
    // Custom data types defined for this wsdl
    /// <summary>
    /// &lt;lif-placement-info&gt;
    /// </summary>
    [XmlRootAttribute("lif-placement-info")]
    public partial class LifPlacementInfo :
        GaldaLor.NaSerializable {
        /// <summary>
        /// Both members are unflagged strings, so a LifPlacementInfo with both null serializes as
        /// an empty &lt;lif-placement-info&gt; element.
        /// </summary>
        private string HomeNodeField;
        private string HomePortField;
  
        /// <summary>
        /// &lt;home-node&gt;
        /// </summary>
        [XmlElement("home-node")]
        public string HomeNode {
            get { return this.HomeNodeField; }
            set { this.HomeNodeField = value; }
        }
  
        /// <summary>
        /// &lt;home-port&gt;
        /// </summary>
        [XmlElement("home-port")]
        public string HomePort {
            get { return this.HomePortField; }
            set { this.HomePortField = value; }
        }
    }
}
