/*
 * Collects record and request types for network settings, each mapped to XML by XmlSerializer
 * through its attributes. VlanInfo, IpAddressInfo, InterfaceDcbPriorityEntryInfo and IfgrpInfo are
 * standalone records. NetReverseResolve sends an ip address string and gets back alias names and a
 * canonical name. NetIpspaceList sends nothing and gets back IpspaceConfigInfo items. Where a
 * record has a Specified flag, only its matching setter turns it on, and XmlSerializer skips the
 * element while the flag is false.
 */
namespace GaldaLor.Filer.Net {
    [global::System.Xml.Serialization.XmlRootAttribute("vlan-info")]
    public partial class VlanInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// This flag gates "gvrp-enabled" on output; the other three VlanInfo members have no flag.
        /// </summary>
        private global::System.Nullable<bool> GvrpEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool GvrpEnabledSpecified;
        private string InterfaceNameField;
        private string ParentInterfaceField;
        /// <summary>
        /// A 64-bit nullable; any whole number up to 9223372036854775807 parses, and no range check
        /// applies here.
        /// </summary>
        private global::System.Nullable<long> VlanidField;
        [global::System.Xml.Serialization.XmlElementAttribute("gvrp-enabled")]
        public global::System.Nullable<bool> GvrpEnabled {
            get {
                return this.GvrpEnabledField;
            }
            // An explicit false still sets GvrpEnabledSpecified, so it is written as
            // <gvrp-enabled>false</gvrp-enabled> instead of being dropped; the setter never clears
            // the flag.
            set {
                this.GvrpEnabledField = value;
                this.GvrpEnabledSpecified = true;
            }
        }

        /// <summary>
        /// VlanInfo and IfgrpInfo both read "interface-name", so the same element name fills the
        /// interface name in either record.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("parent-interface")]
        public string ParentInterface {
            get {
                return this.ParentInterfaceField;
            }
            set {
                this.ParentInterfaceField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("vlanid")]
        public global::System.Nullable<long> Vlanid {
            get {
                return this.VlanidField;
            }
            set {
                this.VlanidField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("net-reverse-resolve")]
    public partial class NetReverseResolve : global::GaldaLor.NaApi<NetReverseResolveResult> {
        /// <summary>
        /// No parsing or format check is made on the address before it is sent.
        /// </summary>
        private string IpAddressField;
        [global::System.Xml.Serialization.XmlElementAttribute("ip-address")]
        public string IpAddress {
            get {
                return this.IpAddressField;
            }
            set {
                this.IpAddressField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetReverseResolveResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Alias names arrive as
        /// &lt;alias-names&gt;&lt;host-name&gt;a&lt;/host-name&gt;&lt;host-name&gt;b&lt;/host-name&gt;&lt;/alias-names&gt;,
        /// giving the array {"a", "b"}; a reply with no wrapper leaves the property null.
        /// </summary>
        private string[] AliasNamesField;
        private string CanonicalNameField;
        [global::System.Xml.Serialization.XmlArrayAttribute("alias-names")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("host-name")]
        public string[] AliasNames {
            get {
                return this.AliasNamesField;
            }
            set {
                this.AliasNamesField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("canonical-name")]
        public string CanonicalName {
            get {
                return this.CanonicalNameField;
            }
            set {
                this.CanonicalNameField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("net-ipspace-list")]
    public partial class NetIpspaceList : global::GaldaLor.NaApi<NetIpspaceListResult> {
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class NetIpspaceListResult : global::GaldaLor.ApiResult {
        /// <summary>
        /// Null when the reply has no "ipspace-list" wrapper; items must be named
        /// "ipspace-config-info" to be collected.
        /// </summary>
        private IpspaceConfigInfo[] IpspaceListField;
        /// <summary>
        /// XmlSerializer does not care about attribute order on a property, so this pair acts the
        /// same as the reversed order used on the other arrays.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayItemAttribute("ipspace-config-info")]
        [global::System.Xml.Serialization.XmlArrayAttribute("ipspace-list")]
        public IpspaceConfigInfo[] IpspaceList {
            get {
                return this.IpspaceListField;
            }
            set {
                this.IpspaceListField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("ip-address-info")]
    public partial class IpAddressInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Every IpAddressInfo member except NoDdns is a string, so address, broadcast and
        /// netmask-or-prefix values are kept in whatever text form the reply uses.
        /// </summary>
        private string AddrFamilyField;
        private string AddressField;
        private string BroadcastField;
        private string CreatorField;
        private string LifTypeField;
        private string NetmaskOrPrefixField;
        private global::System.Nullable<bool> NoDdnsField;
        /// <summary>
        /// Left false until NoDdns is assigned, which keeps "no-ddns" out of a freshly built
        /// record.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NoDdnsSpecified;
        [global::System.Xml.Serialization.XmlElementAttribute("addr-family")]
        public string AddrFamily {
            get {
                return this.AddrFamilyField;
            }
            set {
                this.AddrFamilyField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("address")]
        public string Address {
            get {
                return this.AddressField;
            }
            set {
                this.AddressField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("broadcast")]
        public string Broadcast {
            get {
                return this.BroadcastField;
            }
            set {
                this.BroadcastField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("creator")]
        public string Creator {
            get {
                return this.CreatorField;
            }
            set {
                this.CreatorField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("lif-type")]
        public string LifType {
            get {
                return this.LifTypeField;
            }
            set {
                this.LifTypeField = value;
            }
        }

        /// <summary>
        /// One string holds either form its name allows; nothing here tells which form a given
        /// value uses.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("netmask-or-prefix")]
        public string NetmaskOrPrefix {
            get {
                return this.NetmaskOrPrefixField;
            }
            set {
                this.NetmaskOrPrefixField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("no-ddns")]
        public global::System.Nullable<bool> NoDdns {
            get {
                return this.NoDdnsField;
            }
            // Assigning true, false or null sets NoDdnsSpecified; only writing false to that
            // public field removes the element again.
            set {
                this.NoDdnsField = value;
                this.NoDdnsSpecified = true;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("interface-dcb-priority-entry-info")]
    public partial class InterfaceDcbPriorityEntryInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// No member of this record has a Specified flag; each nullable field stays null when its
        /// element is missing from the reply.
        /// </summary>
        private string ApplicationField;
        private global::System.Nullable<bool> IsFlowControlEnabledField;
        private global::System.Nullable<int> PriorityField;
        private global::System.Nullable<int> PriorityGroupIdField;
        [global::System.Xml.Serialization.XmlElementAttribute("application")]
        public string Application {
            get {
                return this.ApplicationField;
            }
            set {
                this.ApplicationField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("is-flow-control-enabled")]
        public global::System.Nullable<bool> IsFlowControlEnabled {
            get {
                return this.IsFlowControlEnabledField;
            }
            set {
                this.IsFlowControlEnabledField = value;
            }
        }

        /// <summary>
        /// Priority and PriorityGroupId parse as 32-bit integers; non-numeric element text makes
        /// deserialization fail.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("priority")]
        public global::System.Nullable<int> Priority {
            get {
                return this.PriorityField;
            }
            set {
                this.PriorityField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("priority-group-id")]
        public global::System.Nullable<int> PriorityGroupId {
            get {
                return this.PriorityGroupIdField;
            }
            set {
                this.PriorityGroupIdField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("ifgrp-info")]
    public partial class IfgrpInfo : global::GaldaLor.NaSerializable {
        /// <summary>
        /// Favored and Nofavored are separate strings with no link between them in the code;
        /// nothing checks that both are set or that they differ.
        /// </summary>
        private string FavoredField;
        private string IfgrpPolicyField;
        private string IfgrpTypeField;
        private string InterfaceNameField;
        private string[] LinksField;
        private string NofavoredField;
        [global::System.Xml.Serialization.XmlElementAttribute("favored")]
        public string Favored {
            get {
                return this.FavoredField;
            }
            set {
                this.FavoredField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("ifgrp-policy")]
        public string IfgrpPolicy {
            get {
                return this.IfgrpPolicyField;
            }
            set {
                this.IfgrpPolicyField = value;
            }
        }

        /// <summary>
        /// Type and policy are free strings; no set of allowed values is enforced on either.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("ifgrp-type")]
        public string IfgrpType {
            get {
                return this.IfgrpTypeField;
            }
            set {
                this.IfgrpTypeField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("interface-name")]
        public string InterfaceName {
            get {
                return this.InterfaceNameField;
            }
            set {
                this.InterfaceNameField = value;
            }
        }

        /// <summary>
        /// Links arrive as
        /// &lt;links&gt;&lt;link&gt;x&lt;/link&gt;&lt;link&gt;y&lt;/link&gt;&lt;/links&gt;, giving
        /// {"x", "y"}. An empty wrapper gives an empty array, and no wrapper leaves the property
        /// null.
        /// </summary>
        [global::System.Xml.Serialization.XmlArrayAttribute("links")]
        [global::System.Xml.Serialization.XmlArrayItemAttribute("link")]
        public string[] Links {
            get {
                return this.LinksField;
            }
            set {
                this.LinksField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("nofavored")]
        public string Nofavored {
            get {
                return this.NofavoredField;
            }
            set {
                this.NofavoredField = value;
            }
        }
    }
}
