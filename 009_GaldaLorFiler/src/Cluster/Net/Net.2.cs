using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{

    #region NetIpspacesCreate

	/// <summary>
	/// $KEYWORDS=net-ipspaces-create "net-ipspaces-create and aliases NetIpspacesCreate" $PRIORITY="642"
	/// </summary>
	[XmlRoot("net-ipspaces-create")]
	public partial class NetIpspacesCreate : NaApi<NetIpspacesCreateResult>
	{
		private string IpspaceField;
		private bool? ReturnRecordField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		/// <summary XmlName="ipspace">
		/// The name of the IP address space that is to be created. 
		/// </summary>
		[XmlElement("ipspace")]
		public string Ipspace {
			// The IP space name is the only identifying input. XmlSerializer leaves a null string
			// out of the request, so the name must be assigned before the call is sent.
			get {
				return IpspaceField ;
			}
			set { 
				IpspaceField = value; 
			} 
		}

		/// <summary XmlName="return-record">
		/// If this field has been provided and set to 'true', a detailed record of the <code>net-ipspaces-info</code>
		/// structure for the IP address space that was created by the operation will be
		/// returned in the output.  
		/// </summary>
		[XmlElement("return-record")]
        public bool? ReturnRecord {
            get { 
                return ReturnRecordField; 
            } 
            set { 
                ReturnRecordField = value; 
                // Assigning marks the element as specified, so it is only written once a value has
                // been set. This setter never clears the flag, so after one assignment the element
                // goes out on every later serialization of this instance.
                ReturnRecordSpecified = true; 
            }
        }
        
        /// <summary>
        /// Request for net-ipspaces-create. The generic argument binds the reply to
        /// NetIpspacesCreateResult. Every reply type here uses the same root element "results", so
        /// the root name alone cannot pick the type.
        /// </summary>
        public NetIpspacesCreate()
        { }
	}

	[XmlRoot("results")]
	public partial class NetIpspacesCreateResult : GaldaLor.ApiResult
	{
		private NetIpspacesInfo ResultField;
		/// <summary XmlName="result">
		/// If <code>return-record</code> was requested on input, then this element
		/// contains a <code>net-ipspaces-info</code> structure that shows the LIFs that
		/// were configured and the broadcast domains that were defined in this IP address
		/// space. 
		/// </summary>
		[XmlElement("result")]
		public NetIpspacesInfo Result {
			// Stays null unless ReturnRecord was true on the request, so check for null before
			// reading LIFs or broadcast domains from it.
			get {
				return ResultField ;
			}
			set {
				ResultField = value;
			}
		}
		
	}
	#endregion
    #region NetInterfaceCreate

	/// <summary>
	/// $KEYWORDS=net-interface-create "net-interface-create and aliases NetInterfaceCreate" $PRIORITY="743"
	/// </summary>
	[XmlRoot("net-interface-create")]
	public partial class NetInterfaceCreate : NaApi<NetInterfaceCreateResult>
	{
		private string AddressField;
		private string AdministrativeStatusField;
		private string CommentField;
		private string[] DataProtocolsField;
		private string DnsDomainNameField;
		private string FailoverGroupField;
		private string FailoverPolicyField;
		private string FirewallPolicyField;
		private bool? ForceSubnetAssociationField;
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
		private string NetmaskField;
		private long? NetmaskLengthField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NetmaskLengthSpecified;
		private bool? ReturnRecordField;
		[global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnRecordSpecified;
		private string RoleField;
		private string RoutingGroupNameField;
		private string SubnetNameField;
		private string UseFailoverGroupField;
		private string VserverField;
		private string WwpnField;
		/// <summary XmlName="address">
		/// This field specifies the IP address of the logical interface. There must be
		/// no other network interface on the same IP space with this IP address. If
		/// a <code>subnet-name</code> was specified on input, then this IP address
		/// must belong to the broadcast-domain of the recognized subnet. The IP addresses
		/// cannot conflict with any existing network interfaces addresses. 
		/// <para>Attributes: required
		/// Added in Ontap 1.10</para></summary>
		[XmlElement("address")]
		public string Address {
			// Required. It must not match another interface address in the same IP space. With
			// SubnetName set, it must fall in that subnet's broadcast domain. Leave it null when
			// IsIpv4LinkLocal is true, because sending both is an error.
			get {
				return AddressField ;
			}
			set { 
				AddressField = value; 
			} 
		}

		/// <summary XmlName="administrative-status">
		/// This field specifies the administrative state of this network interface. The permissible values
		/// for this field are 'up' and 'down'.
		/// <para>Attributes: optional
		/// Added in Ontap 1.10</para></summary>
		[XmlElement("administrative-status")]
		public string AdministrativeStatus {
			// Only 'up' or 'down' are accepted.
			get {
				return AdministrativeStatusField ;
			}
			set { 
				AdministrativeStatusField = value; 
			} 
		}

		/// <summary XmlName="comment">
		/// Free-text comment associated with this interface.
		/// <para>Attributes: optional
		/// Added in Ontap 8.2</para></summary>
		[XmlElement("comment")]
		public string Comment {
			get {
				return CommentField ;
			}
			set { 
				CommentField = value; 
			} 
		}

		/// <summary XmlName="data-protocols">
		/// This optional list field specifies the data protocols serviced by this network
		/// interface.  Various types of, currently supported data protocol include iSCSI,
		/// NFS, CIFS, and FC-NVMe. For the iSCSI protocol, <code>data-protocol</code> should
		/// be set to 'iscsi'.  For the NFS protocol, <code>data-protocol</code> should be
		/// set to 'nfs'.  For the CIFS protocol, <code>data-protocol</code>
		/// should be set to 'cifs'.  For the FC-NVMe protocol, <code>data-protocol</code>
		/// should be set to 'fc-nvme'.  NOTE: A subset of the <code>net-interface-create</code>
		/// input fields are allowed depending on whether the network interface is a iSCSI,
		/// NFS, CIFS or FC-NVMe interface.  for NFS, CIFS and FC-NVMe data LIFs, <code>dns-domain-name</code>
		/// and <code>listen-for-dns-query</code> are the only optional inputs that are
		/// allowed with <code>data-protocols</code> being 'nfs,cifs', 'nfs', 'fc-nvme' or 'cifs'.  For a FC-NVMe data LIF, <code>wwpn</code>
		/// can be passed in the input. If not provided, it will be automatically generated for the FC-NVMe data LIF.  For dual protocol
		/// data LIFs that serve cifs and nfs data protocol, all fields that are available for a NFS data LIF are allowed and
		/// the same set of constraints apply.  If a CIFS data LIF needs to be failed over, it is recommended that the <code>failover-policy</code>
		/// be set to 'broadcast-domain-wide'.  All other inputs are not permissible for NFS and CIFS LIFs. The default value
		/// for both NFS and CIFS is 'nextavail'.  For iSCSI data LIFs, all optional inputs are permissible.  <br> Note
		/// that when <code>data-protocols</code> is not provided, the existing <code>data-protocol</code>
		/// if any will be used as an implied value.  
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlArray("data-protocols"), XmlArrayItem("data-protocol")]
		public string[] DataProtocols {
			// Each entry becomes its own data-protocol child, so { "nfs", "cifs" } gives a
			// dual-protocol LIF. A null array leaves the element out and the existing protocol, if
			// any, is kept. The chosen protocols decide which other optional fields the cluster
			// accepts.
			get {
				return DataProtocolsField ;
			}
			set { 
				DataProtocolsField = value; 
			} 
		}

		/// <summary XmlName="dns-domain-name">
		/// This optional field specifies the DNS domain name that should be used for this NFS or
		/// CIFS or FC-NVMe data LIF while performing a dynamic DNS update operation. If not provided,
		/// all DNS domain names configured in the vserver are registered for the LIF when performing a dynamic DNS update. 
		/// On output, the field returns the effective list of the registered DNS domain names, if any.
		/// <code>dns-domain-name</code> is only supported when <code>data-protocols</code> is 'nfs', 'nfs,cifs', 'fc-nvme' or 'cifs'.
		/// <para>Attributes: optional
		/// Added in Ontap 8.1</para></summary>
		[XmlElement("dns-domain-name")]
		public string DnsDomainName {
			// Only accepted with DataProtocols 'nfs', 'cifs', 'nfs,cifs' or 'fc-nvme'. Left null,
			// every DNS domain name of the vserver is registered for the LIF.
			get {
				return DnsDomainNameField ;
			}
			set { 
				DnsDomainNameField = value; 
			} 
		}

		/// <summary XmlName="failover-group">
		/// This optional field specifies the failover group that the logical interface
		/// will use. When this failover group is specified, the failover policy can
		/// be automatically set by the command with the optimal failover policy for
		/// this logical interface.  If this field is specified but no failover policy
		/// is defined, the failover policy will be chosen automatically, if possible.
		/// This field cannot be specified along with <code>use-failover-group</code>
		/// field.
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlElement("failover-group")]
		public string FailoverGroup {
			// Do not send together with UseFailoverGroup. When FailoverPolicy is left null, a
			// policy is picked from this group where possible.
			get {
				return FailoverGroupField ;
			}
			set { 
				FailoverGroupField = value; 
			} 
		}

		/// <summary XmlName="failover-policy">
		/// This field specifies the failover policy for the network interface. If this is
		/// specified, it must be one of the permissible values of a failover policy type.
		/// On input, a valid failover policy can be one of 'disabled', 'system-defined',
		/// 'broadcast-domain-wide', 'local-only', 'sfo-partner-only' or 'priority'.
		/// On output, a valid failover policy can be 'disabled', 'system-defined',
		/// 'broadcast-domain-wide', 'local-only', 'sfo-partner-only' or 'priority'.
		/// The default is 'system-defined'.
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlElement("failover-policy")]
		public string FailoverPolicy {
			// Left null, the cluster applies 'system-defined'. A value other than the default
			// cannot go out alongside UseFailoverGroup set to 'enabled'.
			get {
				return FailoverPolicyField ;
			}
			set { 
				FailoverPolicyField = value; 
			} 
		}

		/// <summary XmlName="firewall-policy">
		/// This field indicates the zone of communication that the network interface will
		/// allow.  If this field is not provided, the interface role is used to determine
		/// an appropriate default value.  In the absence of a valid role, no default value
		/// can be enforced and the default value of this field will be null. This field can
		/// also be set to a label value belonging to an user-defined firewall policy.
		/// <para>Attributes: optional
		/// Added in Ontap 8.2</para></summary>
		[XmlElement("firewall-policy")]
		public string FirewallPolicy {
			// Left null, the default comes from Role. Without a usable role, no default is applied
			// and the field stays null.
			get {
				return FirewallPolicyField ;
			}
			set { 
				FirewallPolicyField = value; 
			} 
		}

		/// <summary XmlName="force-subnet-association">
		/// Network interfaces that are configured on an IP address space are associated
		/// to a <code>subnet-name</code> in that IP space only if their IP address
		/// belongs to a valid recognized subnet. By default, if the IP address does not
		/// belong to a subnet in that IP space, then network interface creation will
		/// fail and will return an error. If IP address-based match is not needed or if
		/// the IP addresses cannot be preset, or if this field is provided and is set
		/// to 'false', a subnet-based match is performed. If <code>subnet-name</code>
		/// was not provided, it is determined using the network addresses. If <code>subnet-name</code>
		/// was provided, then this <code>subnet-name</code> is validated against the
		/// network interface's current IP address, network mask and the broadcast-domain
		/// definitions without checking if the IP address is within the range of the
		/// smallest prefix of the subnet definition.
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
        [XmlElement("force-subnet-association")]
        public bool? ForceSubnetAssociation {
            get { 
                return ForceSubnetAssociationField; 
            } 
            set { 
                ForceSubnetAssociationField = value; 
                // Without this element, creation fails when Address belongs to no subnet of the IP
                // space. The specified flag behaves as for ReturnRecord.
                ForceSubnetAssociationSpecified = true; 
            }
        }
		/// <summary XmlName="home-node">
		/// The home node of the network interface.
		/// </summary>
		[XmlElement("home-node")]
		public string HomeNode {
			get {
				return HomeNodeField ;
			}
			set { 
				HomeNodeField = value; 
			} 
		}

		/// <summary XmlName="home-port">
		/// The home port of the network interface.
		/// </summary>
		[XmlElement("home-port")]
		public string HomePort {
			// This is the port that IsAutoRevert returns the interface to.
			get {
				return HomePortField ;
			}
			set { 
				HomePortField = value; 
			} 
		}

		/// <summary XmlName="interface-name">
		/// The name of the network interface.
		/// </summary>
		[XmlElement("interface-name")]
		public string InterfaceName {
			// Must be unique within Vserver. A name already present there makes the call fail.
			get {
				return InterfaceNameField ;
			}
			set { 
				InterfaceNameField = value; 
			} 
		}

		/// <summary XmlName="is-auto-revert">
		/// Whether the network interface automatically reverts to its home port.
		/// </summary>
        [XmlElement("is-auto-revert")]
        public bool? IsAutoRevert {
            get { 
                return IsAutoRevertField; 
            } 
            set { 
                IsAutoRevertField = value; 
                // Same specified-flag rule as ReturnRecord: the element is written only after
                // assignment.
                IsAutoRevertSpecified = true; 
            }
        }
		/// <summary XmlName="is-dns-update-enabled">
		/// Whether dynamic DNS updates are enabled for the network interface.
		/// </summary>
        [XmlElement("is-dns-update-enabled")]
        public bool? IsDnsUpdateEnabled {
            get { 
                return IsDnsUpdateEnabledField; 
            } 
            set { 
                IsDnsUpdateEnabledField = value; 
                IsDnsUpdateEnabledSpecified = true; 
            }
        }
		/// <summary XmlName="is-ipv4-link-local">
		/// This field must be specified to create an IPv4 link-local network interface. If
		/// present and set to 'true', the system may randomly generate an IPv4 address in the
		/// 169.254.x.x range if a valid <code>address</code> is not provided. It is an error
		/// to set both <code>is-ipv4-link-local</code> and <code>address</code>. <code>netmask</code>
		/// is also not required and will be ignored if provided.
		/// <para>Attributes: optional
		/// Added in Ontap 1.19</para></summary>
        [XmlElement("is-ipv4-link-local")]
        public bool? IsIpv4LinkLocal {
            get { 
                return IsIpv4LinkLocalField; 
            } 
            set { 
                IsIpv4LinkLocalField = value; 
                // When true, the system may pick an address in 169.254.x.x. Address must then stay
                // null, and Netmask is ignored.
                IsIpv4LinkLocalSpecified = true; 
            }
        }
		/// <summary XmlName="listen-for-dns-query">
		/// This optional field specifies whether the network interface should listen
		/// for DNS Load Balancer queries.  The default is false. This field is currently
		/// only valid when <code>data-protocols</code> is 'nfs' or 'cifs' or 'nfs,cifs'.
		/// <para>Attributes: optional
		/// Added in Ontap 8.1</para></summary>
        [XmlElement("listen-for-dns-query")]
        public bool? ListenForDnsQuery {
            get { 
                return ListenForDnsQueryField; 
            } 
            set { 
                ListenForDnsQueryField = value; 
                // Defaults to false. Only valid with DataProtocols 'nfs', 'cifs' or 'nfs,cifs'.
                ListenForDnsQuerySpecified = true; 
            }
        }
		/// <summary XmlName="netmask">
		/// This field specifies the network mask of the logical interface. It may be
		/// specified in the form '0xfffff000' or '255.255.240.0' format. If not supplied,
		/// the netmask is chosen from the netmask of the intersection of all of the
		/// subnets that the interface address belongs to. The IP address and netmask
		/// properties of two network interfaces on the same IP space cannot intersect
		/// to point to any common IP address ranges. <code>netmask-length</code> is ignored
		/// if this field is specified.
		/// <para>Attributes: optional
		/// Added in Ontap 1.10</para></summary>
		[XmlElement("netmask")]
		public string Netmask {
			get {
				return NetmaskField ;
			}
			set { 
				NetmaskField = value; 
			} 
		}

		/// <summary XmlName="netmask-length">
		/// This field specifies the number of subnet bits in <code>netmask</code> and
		/// only applies to IPv6 network masks. This setting is ignored if <code>netmask</code>
		/// is specified in the request, otherwise it is required for IPv6 interfaces.
		/// This value is valid for IPv4 also, it can be used to specify the network-length
		/// of IPv4 network addresses in large-networks.
		/// <para>Attributes: optional
		/// Added in Ontap 1.19</para></summary>
        [XmlElement("netmask-length")]
        public long? NetmaskLength {
            get { 
                return NetmaskLengthField; 
            } 
            set { 
                NetmaskLengthField = value; 
                NetmaskLengthSpecified = true; 
            }
        }
		/// <summary XmlName="return-record">
		/// If this field has been provided and set to 'true', a detailed record of the <code>net-interface-info</code>
		/// structure for newly created network interface will be returned in the response
		/// as a special field with the name, <code>result</code>.  The <code>result</code>
		/// field need not be specified for returning the details.  If <code>result</code>
		/// is specified from the client side, this option takes precedence. Check the
		/// <code>result</code> field description for details. 
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
        [XmlElement("return-record")]
        public bool? ReturnRecord {
            get { 
                return ReturnRecordField; 
            } 
            set { 
                ReturnRecordField = value; 
                // Setting this to true makes NetInterfaceCreateResult.Result carry the new
                // interface. Otherwise that property stays empty.
                ReturnRecordSpecified = true; 
            }
        }
		/// <summary XmlName="role">
		/// This field marks the network interface for a special role. This option can
		/// be configured only on an admin SVM. If this field is provided on a data SVM,
		/// it can be used only to create a LIF with role, 'data'.  If role is not provided,
		/// the network interface is marked for 'data' role.  The valid role applies when
		/// the network interface is being created for data protocols, iSCSI or NFS or CIFS
		/// and on admin SVM, iSCSI or NFS or CIFS or management or intercluster.  For an
		/// iSCSI data LIF, the only role that could be provided is 'data'. If the <code>data-protocol</code>
		/// field is not provided, then a role must be provided. If a port is on a broadcast-domain
		/// that is managed, the IPspace of the port will be inferred from the broadcast-domain
		/// and the data SVM it belongs to. If the port is on an unmanaged broadcast-domain,
		/// then the admin SVM must be the system SVM of the IPspace.
		/// <para>Attributes: optional
		/// Added in Ontap 1.10</para></summary>
		[XmlElement("role")]
		public string Role {
			// Left null, the interface gets the 'data' role. On a data SVM only 'data' is
			// accepted, and an iSCSI LIF must use 'data'. When DataProtocols is null, a role has
			// to be given.
			get {
				return RoleField ;
			}
			set { 
				RoleField = value; 
			} 
		}

		/// <summary XmlName="routing-group-name">
		/// This optional field specifies the name of the routing group to which to 
		/// assign the network interface. If this field is not specified then the system
		/// will automatically create or assign the appropriate routing group.
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlElement("routing-group-name")]
		public string RoutingGroupName {
			// Left null, the system creates or assigns a routing group itself.
			get {
				return RoutingGroupNameField ;
			}
			set { 
				RoutingGroupNameField = value; 
			} 
		}

		/// <summary XmlName="subnet-name">
		/// This field specifies the specific subnet for this network interface. It is
		/// not required to set this field if the IP address already belongs to one of
		/// validly defined subnets. On input, the validity of the <code>subnet-name</code>
		/// against the network interface's current IP address, network mask and the broadcast-domain
		/// definitions is checked without checking if the IP address is within the range
		/// of the smallest prefix of the subnet definition. If failover-policy was not
		/// specified or related to the <code>subnet-name</code>, it will be automatically
		/// set based on configured broadcast-domains.
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlElement("subnet-name")]
		public string SubnetName {
			// Optional when Address already falls in a defined subnet. When set, it is checked
			// against Address, Netmask and the broadcast domain, but not against the subnet's
			// address range.
			get {
				return SubnetNameField ;
			}
			set { 
				SubnetNameField = value; 
			} 
		}

		/// <summary XmlName="use-failover-group">
		/// This optional field specifies whether the failover rules for this network interface
		/// should use the failover group or the failover policy.  The permissible values
		/// for this field are 'system-defined', 'enabled', or 'disabled.' When this option
		/// is enabled, the failover group name is automatically set the system according
		/// to the failover policy and the available failover group choices.  This field
		/// must be set to 'enabled' when using <code>failover-group</code> field and cannot
		/// be set to 'enabled' at the same time as any <code>failover-policy</code>
		/// settings other than the default <code>failover-policy</code> setting.
		/// 
		/// On input, a valid use failover group can be one of 'system-defined', 'enabled' or 'disabled'. This option cannot be set to 'enabled' when <code>failover-policy</code> is set any of the failover policy types.
		/// On output, a valid use failover group can be one of 'system-defined', 'enabled' or 'disabled'. 
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlElement("use-failover-group")]
		public string UseFailoverGroup {
			// Accepts 'system-defined', 'enabled' or 'disabled'. 'enabled' cannot be combined with
			// a non-default FailoverPolicy.
			get {
				return UseFailoverGroupField ;
			}
			set { 
				UseFailoverGroupField = value; 
			} 
		}

		/// <summary XmlName="vserver">
		/// This field specifies the owning vserver. Note that the name of the network interface
		/// must not already exist for the specified vserver or the command will return
		/// an error. It must be in context. 
		/// <para>Attributes: required vserver-ctx key key-select-1 key-select-2
		/// Added in Ontap 1.10</para></summary>
		[XmlElement("vserver")]
		public string Vserver {
			// Required. The request runs in this vserver's context.
			get {
				return VserverField ;
			}
			set { 
				VserverField = value; 
			} 
		}

		/// <summary XmlName="wwpn">
		/// This optional field specifies the WWPN of a FC-NVMe data LIF being created. If not provided,
		/// the system will automatically generate one. It is not a valid input if <code>data-protocol</code>
		/// is not 'fc-nvme'.
		/// <para>Attributes: optional
		/// Added in Ontap 8.3</para></summary>
		[XmlElement("wwpn")]
		public string Wwpn {
			// Only valid when DataProtocols is 'fc-nvme'. Left null, a WWPN is generated for the
			// LIF.
			get {
				return WwpnField ;
			}
			set { 
				WwpnField = value; 
			} 
		}
		
        /// <summary>
        /// Request for net-interface-create. Only Address and Vserver are marked required, but
        /// several fields exclude each other: IsIpv4LinkLocal with Address, FailoverGroup with
        /// UseFailoverGroup, and Netmask with NetmaskLength.
        /// </summary>
        public NetInterfaceCreate()
        { }
	}

	[XmlRoot("results")]
	public partial class NetInterfaceCreateResult : GaldaLor.ApiResult
	{
		private NetInterfaceInfo ResultField;
		/// <summary XmlName="result">
		/// If <code>return-record</code> was requested on input, then this element
		/// contains a <code>net-interface-info</code> structure that describes the
		/// newly created lif; otherwise, this element is empty. 
		/// </summary>
		[XmlElement("result")]
		public NetInterfaceInfo Result {
			// Null unless ReturnRecord was true on the request.
			get {
				return ResultField ;
			}
			set {
				ResultField = value;
			}
		}
		
	}
	#endregion
}
