namespace GaldaLor.Filer.Cluster.Net {
    using global::System.Xml.Serialization;

    /// <summary>
    /// The net-interface-modify-iter API modifies the attributes of one or more logical interfaces.
    ///
    ///
    /// <br />
    /// This is a subset of the objects defined in galdalor.webservices.objectDefinition.net_interface.rev3000.objectdefinition, as shown below.
    /// The indentation shows the sub-object hierarchy, and for each object there is a list of the fields belonging
    /// to that object. Each object in the hierarchy is a complex type definition that has been included in this file.
    /// (All of the objects may not be shown, and only the fields in this subset of objects are included.) <br/>
    /// <ul>
    /// <li>base object definition (equivalent to extends="galdalor.webservices.objectDefinition:baseObjectDefinition" in base-object-definition.xsd)<br />
    ///     All objects contain two extra fields - instanceId and complexObjectState.
    /// <li>object definition (equivalent to extends="galdalor.webservices.objectDefinition:objectDefinition" in object-definition.xsd)<br />
    ///     All objects contain a XML namespace specifier optional element - xmlns
    /// <li>net-interface-info<br />
    ///   Contains information about one interface.
    ///   <ul>
    ///   <li>address<br />
    ///     The TCP/IP address of the interface.
    ///   <li>administrative-status<br />
    ///     The administrative status of the interface.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "up" - indicates the administrative state is &quot;up&quot;.
    ///       <li> "down" - indicates the administrative state is &quot;down&quot;.
    ///       <li> "" - indicates the administrative state is uninitialized.
    ///     </ul>
    ///   <li>auto-revert<br />
    ///     Indicates if this logical interface should revert to one of the home-ports after the port comes online.
    ///   <li>current-node<br />
    ///     Name of the node on which the LIF is currently running.
    ///   <li>current-port<br />
    ///     Port currently hosting the interface.
    ///   <li>data-protocols<br />
    ///     List of data-protocols associated with this network interface.  No protocols are specified for cluster and
    ///     intercluster role network interfaces.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "none" - indicates there should be no data protocols specified.
    ///       <li> "nfs" - specifies NFS protocol service.
    ///       <li> "cifs" - specifies CIFS protocol service.
    ///       <li> "iscsi" - specifies iSCSI protocol service.
    ///       <li> "fcache" - specifies FCACHE protocol service.
    ///       <li> "fcp" - specifies FCP protocol service.
    ///       <li> "fcp-nvme" - specifies FCP-NVME protocol service.
    ///       <li> "fc-nvme" - specifies FC-NVME protocol service.
    ///       <li> "nvme-tcp" - specifies NVMe/TCP protocol service.
    ///     </ul>
    ///   <li>dns-domain-name<br />
    ///     The domain name of the Vserver for this LIF. For example, yourco.com.
    ///   <li>failover-group<br />
    ///     Failover group to which this interface belongs.
    ///   <li>failover-policy<br />
    ///     Specifies failover rules to be applied in the event of network interface failure.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "local-only" - specifies that failover is restricted to ports on local node.  For the NAS LIF, the
    ///         failover policy is restricted to those ports in the same Data-domain on the owner node in addition to
    ///         those in the cluster domain that are hosting some SVM. For SAN LIF, the failover policy is restricted
    ///         to ports in the same cluster domain on the owner node.
    ///       <li> "sfo-partner-only" - limits the failover to ports on the storage failover partner. For the NAS LIF,
    ///         the failover is restricted to those ports in the same Data-domain on the partner node in addition to
    ///         those in the cluster-domain that are hosting the svm. For SAN LIF, the failover policy is restricted to
    ///         ports in the same cluster-domain on the partner node.
    ///       <li> "priority-only" - attempt to fail over only within this set of prioritized targets until at least
    ///         one of them comes up.
    ///       <li> "disabled" - specifies that migration or failover away from the home port owner is not allowed.
    ///       <li> "broadcast-domain-wide" - specifies that the failover is to all applicable ports in the
    ///         broadcast-domain. For NAS LIF, failover targets are limited to ports hosting a same data msid and on
    ///         the same cluster domain. For SAN LIF, failover targets are limited to ports on the same cluster-domain.
    ///       <li> "system-defined" - system chooses the default failover behavior on a per-LIF type basis.
    ///     </ul>
    ///   <li>firewall-policy<br />
    ///     Firewall policy name.
    ///   <li>home-node<br />
    ///     Name of the node this LIF is configured to be associated with.
    ///   <li>home-port<br />
    ///     Port this LIF is associated with
    ///   <li>initial-port<br />
    ///     Port hosting the interface network location.
    ///   <li>interface-name<br />
    ///     Name of the logical interface object.
    ///   <li>is-auto-revert<br />
    ///     Indicates if this logical interface should revert to one of the home-ports after the port comes online.
    ///   <li>is-home<br />
    ///     Indicates if the current-node/current-port (in other words, a replication target) is same as
    ///     home-node/home-port.
    ///   <li>is-ipv4-link-local<br />
    ///     IPv4 Link Local is enabled if the value of 'is-ipv4-link-local' is 'true' and disabled if the value is
    ///     'false'. This cannot be provided if an IPv4 address has been specified.
    ///   <li>is-vip<br />
    ///     Whether this interface honors virtual IP semantics.
    ///   <li>lif-uuid<br />
    ///     Globally Unique Identifier of the interface.
    ///   <li>listen-for-dns-query<br />
    ///     Marks an interface as able or not able to listen for DNS queries on TCP/UDP port 53.
    ///   <li>operational-status<br />
    ///     The operational status of the interface.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "up" - indicates the HA interface is functional.
    ///       <li> "down" - indicates the HA interface is non- functional or administratively down.
    ///       <li> "degraded" - indicates the HA interface has a degraded status and some of the data addresses may not
    ///         be accessible depending upon how many interfaces and ports are in the up state. For example, if the HA
    ///         interface has 2 ports configured (node01:e0a, node02:e0b) and if node02 is down then all the associated
    ///         data addresses are degraded.
    ///       <li> "uninitialized" - indicates the operational state is not initialized.
    ///     </ul>
    ///   <li>operational-status-failure-reasons<br />
    ///     Contains failure-reasons indicating why the operational state of a logical interface is not up.  Reasons
    ///     are not reported with status that is &quot;up&quot;.
    ///   <li>ping-to-check-address<br />
    ///     List of addresses to be pinged to check the connection prior to IPv4 address reassignment (delete and
    ///     add).  If not set, then default ping targets are used.
    ///   <li>probe-port<br />
    ///     Port number used for load balancer health probes.  A value of '0' means system will auto-select a port in
    ///     the 65500-65535 range.  Only valid when 'use-rport' is false.
    ///   <li>recovery-status<br />
    ///     Status of the LIF when the cluster operation mode changes to recovery mode.
    ///   <li>role<br />
    ///     Role of the interface.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "cluster" - role of the LIF is cluster where the LIF is used for intra-cluster communication.
    ///       <li> "data" - role of the LIF is data.  Note that earlier versions of this API (&lt;= Ontap 8.3.1) called
    ///         this 'data-core', for compatibility with existing LIF definitions on ONTAP 8.3.1 and prior, this role
    ///         will be accepted and automatically mapped to 'data'.
    ///       <li> "cluster-mgmt" - interface used to manage cluster as a whole.
    ///       <li> "node-mgmt" - interface used to manage a specific node.
    ///       <li> "foreign" - indicates that the interface role is foreign. Note that the 8.3.1 API allowed this value
    ///         to be SET by an administrator.  While out of compliance with 8.2.x/8.3 behavior, 8.3.1 will support
    ///         this value being passed in with 'data-core' being preferred in future releases.
    ///       <li> "undef" - (default) but not initialized.
    ///       <li> "intercluster" - interface role is replication used to transfer the data from source to destination.
    ///     </ul>
    ///   <li>routing-group-name<br />
    ///     Routing-group-name of this LIF, which is automatically generated.
    ///   <li>use-failover-group<br />
    ///     Specifies how the failover group is configured on interface creation and modify. If a failover group name
    ///     is specified during interface create or modify, this defaults to 'enabled'. If a failover group name is
    ///     not specified, this value defaults to 'disabled'.
    ///     <br /> 
    ///       Possible values:
    ///     <ul>
    ///       <li> "disabled" - indicates &quot;failover-group&quot; is not applicable for this LIF.
    ///       <li> "enabled" - indicates &quot;failover-group&quot; is specified for this LIF.
    ///       <li> "system_defined" - indicates use &quot;failover-group&quot; as system_defined group.
    ///     </ul>
    ///   <li>vserver<br />
    ///     The name of the Vserver.
    ///   </ul>
    /// </ul>
    /// </summary>
    [XmlRootAttribute("net-interface-modify-iter")]
    public partial class NetInterfaceModifyIter : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Net.NetInterfaceModifyIterResult> {
        private GaldaLor.Filer.Cluster.Net.NetInterfaceInfo AttributesField;
        private bool? ContinueOnFailureField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ContinueOnFailureSpecified;
        private long? MaxFailureCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxFailureCountSpecified;
        private long? MaxRecordsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        private GaldaLor.Filer.Cluster.Net.NetInterfaceInfo QueryField;
        private bool? ReturnFailureListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnFailureListSpecified;
        private bool? ReturnSuccessListField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ReturnSuccessListSpecified;
        private string TagField;
        /// <summary>
        /// Attributes with non-null values to be modified for the logical interfaces that match the input query
        /// (described below). Attributes with null values are left unchanged.
        /// </summary>
        [XmlElementAttribute("attributes")]
        public GaldaLor.Filer.Cluster.Net.NetInterfaceInfo Attributes {
            // Attributes and Query share the type NetInterfaceInfo but play opposite roles: this
            // one holds new values, while Query selects the targets. Per the summary, attributes
            // left null are not changed. Putting a value here by mistake therefore rewrites that
            // attribute on every matched interface.
            get { return AttributesField; }
            set { AttributesField = value; }
        }

        /// <summary>
        /// If true,  the operation will continue with the next record if an error occurs.  Otherwise the operation
        /// will stop.  Default value is false.
        /// </summary>
        [XmlElementAttribute("continue-on-failure")]
        public bool? ContinueOnFailure {
            // Assigning this raises ContinueOnFailureSpecified. If it is never assigned, the
            // element is left out and the stated default of false applies, so the run stops at the
            // first failing interface and the rest stay unmodified.
            get { return ContinueOnFailureField; }
            set { ContinueOnFailureField = value; ContinueOnFailureSpecified = true; }
        }

        /// <summary>
        /// Maximum number of failure records to retrieve.  This is ignored if return-failure-list is set to false.
        /// </summary>
        [XmlElementAttribute("max-failure-count")]
        public long? MaxFailureCount {
            // This only matters while ReturnFailureList is not false. The class does not link the
            // two, so a caller that turns failure reporting off makes this value meaningless.
            get { return MaxFailureCountField; }
            set { MaxFailureCountField = value; MaxFailureCountSpecified = true; }
        }

        /// <summary>
        /// Maximum number of records to iterate over in one call.  If unspecified, will iterate over up to 20 records
        /// per call.
        /// </summary>
        [XmlElementAttribute("max-records")]
        public long? MaxRecords {
            // If this is never assigned, at most 20 records are processed per call. For example,
            // 45 matching interfaces take three calls (20, 20 and 5), each passing the previous
            // NextTag as Tag.
            get { return MaxRecordsField; }
            set { MaxRecordsField = value; MaxRecordsSpecified = true; }
        }

        /// <summary>
        /// The query to use to select logical interfaces to be modified. Only 'current-' field names may be used in
        /// a query.
        /// </summary>
        [XmlElementAttribute("query")]
        public GaldaLor.Filer.Cluster.Net.NetInterfaceInfo Query {
            // Per the summary, only current- fields such as current-node and current-port may be
            // used here. A query on home-node or other fields falls outside that rule.
            get { return QueryField; }
            set { QueryField = value; }
        }

        /// <summary>
        /// If true, then return the failure-list.  Set this to false if only the success-list is requested.
        /// The default is true.
        /// </summary>
        [XmlElementAttribute("return-failure-list")]
        public bool? ReturnFailureList {
            // The stated default is true. Setting it to false also makes MaxFailureCount ignored
            // and NumFailed not valid in the result.
            get { return ReturnFailureListField; }
            set { ReturnFailureListField = value; ReturnFailureListSpecified = true; }
        }

        /// <summary>
        /// If true, then return the success-list.  Set this to false if only the failure-list is requested.
        /// The default is false.
        /// </summary>
        [XmlElementAttribute("return-success-list")]
        public bool? ReturnSuccessList {
            // The stated default is false. Set it to true to receive SuccessList and a valid
            // NumSucceeded.
            get { return ReturnSuccessListField; }
            set { ReturnSuccessListField = value; ReturnSuccessListSpecified = true; }
        }

        /// <summary>
        /// Tag from the previous net-interface-modify-iter result, indicating where to start the object retrieval.
        /// </summary>
        [XmlElementAttribute("tag")]
        public string Tag {
            // Copy the previous result's NextTag unchanged. Null omits the element and starts from
            // the first matching interface.
            get { return TagField; }
            set { TagField = value; }
        }
    }
}
