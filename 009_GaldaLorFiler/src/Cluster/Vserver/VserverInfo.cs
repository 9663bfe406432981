namespace GaldaLor.Filer.Cluster.Vserver {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///Contains the information on a single vserver instance.
    ///</summary>
    [XmlRoot("vserver-info")]
    public partial class VserverInfo : NaSerializable {
        private string[] AggrListField;
        private string[] AllowedProtocolsField;
        private string AntivirusOnAccessPolicyField;
        private string CommentField;
        private string[] DisallowedProtocolsField;
        private string IpspaceField;
        private bool? IsConfigLockedForChangesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsConfigLockedForChangesSpecified;
        private bool? IsRepositoryVserverField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsRepositoryVserverSpecified;
        private string LanguageField;
        private string LdapDomainField;
        private string MaxVolumesField;
        private string[] NameMappingSwitchField;
        private string[] NameServerSwitchField;
        private string NisDomainField;
        private string OperationalStateField;
        private string OperationalStateStoppedReasonField;
        private string QosPolicyGroupField;
        private string QuotaPolicyField;
        private string RootVolumeField;
        private string RootVolumeAggregateField;
        private string RootVolumeSecurityStyleField;
        private string SnapshotPolicyField;
        private string StateField;
        private string UuidField;
        private long? VolumeDeleteRetentionHoursField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool VolumeDeleteRetentionHoursSpecified;
        private VserverAggrInfo[] VserverAggrInfoListField;
        private string VserverNameField;
        private string VserverSubtypeField;
        private string VserverTypeField;
        
        /// <summary>
        ///     List of aggregates assigned for volume operations.  These 
        ///     aggregates could be shared with other Vservers. To query  for 
        ///     available aggregates, use the aggregate-get-iter API. 
        ///
        ///Cluster-Mode Element Name: "aggr-list"
        ///</summary>
        [XmlArray("aggr-list")]
        [XmlArrayItem("aggr-name")]
        public string[] AggrList {
            // A null array leaves aggr-list out, while an empty array writes an empty element, so
            // the two differ in the XML. The aggregates listed here may also be used by other
            // Vservers.
            get {
                return this.AggrListField;
            }
            set {
                this.AggrListField = value;
            }
        }
        
        /// <summary>
        ///     List of protocols allowed for the Vserver. 
        ///
        ///Cluster-Mode Element Name: "allowed-protocols"
        ///</summary>
        [XmlArray("allowed-protocols")]
        [XmlArrayItem("protocol")]
        public string[] AllowedProtocols {
            // Each entry is written as its own protocol element. DisallowedProtocols is derived
            // from this list, so the two always complement each other.
            get {
                return this.AllowedProtocolsField;
            }
            set {
                this.AllowedProtocolsField = value;
            }
        }
        
        /// <summary>
        ///     Specifies the on-access antivirus scanning policy for this 
        ///     Vserver. Following policies are possible: default - The antivirus 
        ///     scanners determine which files to scan. strict - The antivirus 
        ///     scanners determine which files to scan and also block access to 
        ///     files and continue the scan if scanners go down. writes-only - 
        ///     Scanners only scan files when the client closes the file.  This 
        ///     policy cannot be set through the CLI. It can be set only through 
        ///     a web service. 
        ///
        ///Cluster-Mode Element Name: "antivirus-on-access-policy"
        ///</summary>
        [XmlElement("antivirus-on-access-policy")]
        public string AntivirusOnAccessPolicy {
            // The values are "default", "strict" and "writes-only". "writes-only" cannot be set
            // through the CLI, only through a web service.
            get {
                return this.AntivirusOnAccessPolicyField;
            }
            set {
                this.AntivirusOnAccessPolicyField = value;
            }
        }
        
        /// <summary>
        ///     Comment for the vserver 
        ///
        ///Cluster-Mode Element Name: "comment"
        ///</summary>
        [XmlElement("comment")]
        public string Comment {
            get {
                return this.CommentField;
            }
            set {
                this.CommentField = value;
            }
        }
        
        /// <summary>
        ///     List of protocols which are not allowed. This is an output only 
        ///     field, derived from the allowed-protocols values. 
        ///
        ///Cluster-Mode Element Name: "disallowed-protocols"
        ///</summary>
        [XmlArrayItem("protocol")]
        [XmlArray("disallowed-protocols")]
        public string[] DisallowedProtocols {
            // This is output only and is derived from AllowedProtocols. Values assigned here don't
            // change protocol access.
            get {
                return this.DisallowedProtocolsField;
            }
            set {
                this.DisallowedProtocolsField = value;
            }
        }
        
        /// <summary>
        ///     Name of the ipspace assigned to the vserver. 
        ///
        ///Cluster-Mode Element Name: "ipspace"
        ///</summary>
        [XmlElement("ipspace")]
        public string Ipspace {
            get {
                return this.IpspaceField;
            }
            set {
                this.IpspaceField = value;
            }
        }
        
        /// <summary>
        ///     "is-config-locked-for-changes" is either true or false. A 
        ///     'true' value indicates that Vserver configuration is locked. 
        ///             A 'false' value indicates that Vserver configuration is not 
        ///     locked. 
        ///
        ///Cluster-Mode Element Name: "is-config-locked-for-changes"
        ///</summary>
        [XmlElement("is-config-locked-for-changes")]
        public bool? IsConfigLockedForChanges {
            // The nullable type separates an absent element from false. True means the
            // configuration is locked.
            get {
                return this.IsConfigLockedForChangesField;
            }
            set {
                this.IsConfigLockedForChangesField = value;
                // Any assignment, including null, marks the element as specified.
                this.IsConfigLockedForChangesSpecified = true;
            }
        }
        
        /// <summary>
        ///    "is-repository-vserver" when set to true, indicates that 
        ///    objects are managed on behalf of the cluster.
        ///
        ///Cluster-Mode Element Name: "is-repository-vserver"
        ///</summary>
        [XmlElement("is-repository-vserver")]
        public bool? IsRepositoryVserver {
            // True means objects are managed on behalf of the cluster. Assignment marks the
            // element specified, as for the other nullable fields.
            get {
                return this.IsRepositoryVserverField;
            }
            set {
                this.IsRepositoryVserverField = value;
                this.IsRepositoryVserverSpecified = true;
            }
        }
        
        /// <summary>
        ///     Default character encoding that volumes will be created with. 
        ///
        ///Cluster-Mode Element Name: "language"
        ///</summary>
        [XmlElement("language")]
        public string Language {
            // This is the default encoding for volumes created later. It says nothing certain
            // about volumes that already exist.
            get {
                return this.LanguageField;
            }
            set {
                this.LanguageField = value;
            }
        }
        
        /// <summary>
        ///     Domain name of the LDAP server that this vserver is configured 
        ///     to look for shared naming and security information in. 
        ///
        ///Cluster-Mode Element Name: "ldap-domain"
        ///</summary>
        [XmlElement("ldap-domain")]
        public string LdapDomain {
            get {
                return this.LdapDomainField;
            }
            set {
                this.LdapDomainField = value;
            }
        }
        
        /// <summary>
        ///     The maximum number of volumes that should be supported by this 
        ///     Vserver. This is a preconfigured value that is set when a vserver 
        ///     is created. However, this value is can be modified using 
        ///     vserver-modify API. 
        ///
        ///Cluster-Mode Element Name: "max-volumes"
        ///</summary>
        [XmlElement("max-volumes")]
        public string MaxVolumes {
            // This is a string even though it holds a count, so parse it before comparing. It is
            // set when the Vserver is created and can be changed through vserver-modify.
            get {
                return this.MaxVolumesField;
            }
            set {
                this.MaxVolumesField = value;
            }
        }
        
        /// <summary>
        ///     List of sequences of databases within which to look for local  
        ///     users/groups, when required for authentication. Valid values for 
        ///     a database are: "files", "ldap". Default value is: "files". If 
        ///     multiple databases are specified, then they are searched according 
        ///     to order of the databases defined in the name mapping switch. The 
        ///     files database is the local user/group store contained in the 
        ///     password, shadow and group files and exposed though CIFS and NIS. 
        ///
        ///Cluster-Mode Element Name: "name-mapping-switch"
        ///</summary>
        [XmlArray("name-mapping-switch")]
        [XmlArrayItem("nmswitch")]
        public string[] NameMappingSwitch {
            // Order matters, because the databases are searched in array order. For example,
            // {"files", "ldap"} checks the local files before LDAP. Only "files" and "ldap" are
            // valid, and the default is "files".
            get {
                return this.NameMappingSwitchField;
            }
            set {
                this.NameMappingSwitchField = value;
            }
        }
        
        /// <summary>
        ///     List of sequences of databases containing data needed for file 
        ///     access. Valid values for a database are: "files", "dns", "ldap", 
        ///     and "nis". The default value "files". If multiple databases are 
        ///     specified, then they are searched according to order of the 
        ///     databases defined in the name service switch file. The files 
        ///     database is the local user/group store contained in the password, 
        ///     shadow and group files and exposed though CIFS and NIS. 
        ///
        ///Cluster-Mode Element Name: "name-server-switch"
        ///</summary>
        [XmlArray("name-server-switch")]
        [XmlArrayItem("nsswitch")]
        public string[] NameServerSwitch {
            // Databases are searched in array order. For example, {"files", "nis"} tries the local
            // files first. The valid values are "files", "dns", "ldap" and "nis", and the default
            // is "files".
            get {
                return this.NameServerSwitchField;
            }
            set {
                this.NameServerSwitchField = value;
            }
        }
        
        /// <summary>
        ///     Domain name of the NIS domain this vserver is configured to make  
        ///     NIS requests in.
        ///
        ///Cluster-Mode Element Name: "nis-domain"
        ///</summary>
        [XmlElement("nis-domain")]
        public string NisDomain {
            get {
                return this.NisDomainField;
            }
            set {
                this.NisDomainField = value;
            }
        }
        
        /// <summary>
        ///     The administrative state of the Vserver that is returned in the 
        ///     output of a vserver get-iter request. Possible values: "running" - 
        ///     vserver is up.  "stopped" - vserver is down. "starting" - 
        ///     transitioning from "stopped" state to "running" state. "stopping" 
        ///     - transitioning from "running" state to "stopped" state. 
        ///
        ///Cluster-Mode Element Name: "operational-state"
        ///</summary>
        [XmlElement("operational-state")]
        public string OperationalState {
            // The values are "running", "stopped", "starting" and "stopping", where the last two
            // are transitions between the first two.
            get {
                return this.OperationalStateField;
            }
            set {
                this.OperationalStateField = value;
            }
        }
        
        /// <summary>
        ///     The reason for the operational state of Vserver that is returned 
        ///     in the output of a vserver get-iter request. It indicates the 
        ///     reason why a Vserver went to the STOPPED state. Possible values 
        ///     are: "Hosting port sets is no longer possible, because data 
        ///     interface "test1" requires no-rebind policy", "Vserver is not 
        ///     hosting LUNs" and "Protocol failure". 
        ///
        ///Cluster-Mode Element Name: "operational-state-stopped-reason"
        ///</summary>
        [XmlElement("operational-state-stopped-reason")]
        public string OperationalStateStoppedReason {
            // This is free text describing why the Vserver went to the stopped state. It is not a
            // fixed set of codes, so don't match on exact wording.
            get {
                return this.OperationalStateStoppedReasonField;
            }
            set {
                this.OperationalStateStoppedReasonField = value;
            }
        }
        
        /// <summary>
        ///     A QoS Policy Group that should apply to this Vserver. 
        ///
        ///Cluster-Mode Element Name: "qos-policy-group"
        ///</summary>
        [XmlElement("qos-policy-group")]
        public string QosPolicyGroup {
            get {
                return this.QosPolicyGroupField;
            }
            set {
                this.QosPolicyGroupField = value;
            }
        }
        
        /// <summary>
        ///     Quota policy for the Vserver. 
        ///
        ///Cluster-Mode Element Name: "quota-policy"
        ///</summary>
        [XmlElement("quota-policy")]
        public string QuotaPolicy {
            get {
                return this.QuotaPolicyField;
            }
            set {
                this.QuotaPolicyField = value;
            }
        }
        
        /// <summary>
        ///     Name of the Vserver's root volume. If the root volume comes 
        ///     offline, the Vserver will stop serving data. 
        ///
        ///Cluster-Mode Element Name: "root-volume"
        ///</summary>
        [XmlElement("root-volume")]
        public string RootVolume {
            // If this volume goes offline, the Vserver stops serving data.
            get {
                return this.RootVolumeField;
            }
            set {
                this.RootVolumeField = value;
            }
        }
        
        /// <summary>
        ///     Aggregate of the Vserver's root volume. 
        ///
        ///Cluster-Mode Element Name: "root-volume-aggregate"
        ///</summary>
        [XmlElement("root-volume-aggregate")]
        public string RootVolumeAggregate {
            // This names the aggregate that holds RootVolume.
            get {
                return this.RootVolumeAggregateField;
            }
            set {
                this.RootVolumeAggregateField = value;
            }
        }
        
        /// <summary>
        ///     Security Style of the Vserver's root volume. 
        ///
        ///Cluster-Mode Element Name: "root-volume-security-style"
        ///</summary>
        [XmlElement("root-volume-security-style")]
        public string RootVolumeSecurityStyle {
            get {
                return this.RootVolumeSecurityStyleField;
            }
            set {
                this.RootVolumeSecurityStyleField = value;
            }
        }
        
        /// <summary>
        ///     Default snapshot policy in effect for volume operations.
        ///
        ///Cluster-Mode Element Name: "snapshot-policy"
        ///</summary>
        [XmlElement("snapshot-policy")]
        public string SnapshotPolicy {
            get {
                return this.SnapshotPolicyField;
            }
            set {
                this.SnapshotPolicyField = value;
            }
        }
        
        /// <summary>
        ///     Overall Vserver State. Possible values:
        ///     
        ///     "running" - vserver is running now and indicating overall 
        ///     started. 
        ///     "starting" - Vserver started partially, but still not all 
        ///                components are started now. So, vserver is in 
        ///                hanging state. 
        ///     "stopping" - Vserver stopped partially, but still not all 
        ///                components are stopped now. So, vserver is in 
        ///                hanging state.
        ///     "stopped" - Vserver is in stopped state and all components of 
        ///                 vserver are stopped.
        ///
        ///Cluster-Mode Element Name: "state"
        ///</summary>
        [XmlElement("state")]
        public string State {
            // "starting" and "stopping" mean only some components have changed state so far.
            // "running" and "stopped" mean all of them have.
            get {
                return this.StateField;
            }
            set {
                this.StateField = value;
            }
        }
        
        /// <summary>
        ///     Unique identifier for one instance of a vserver. 
        ///
        ///Cluster-Mode Element Name: "uuid"
        ///</summary>
        [XmlElement("uuid")]
        public string Uuid {
            // This identifies one Vserver instance. Use it, not VserverName, when an instance must
            // be matched exactly.
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
        
        /// <summary>
        ///     Default delete retention period for volumes. 
        ///
        ///Cluster-Mode Element Name: "volume-delete-retention-hours"
        ///</summary>
        [XmlElement("volume-delete-retention-hours")]
        public long? VolumeDeleteRetentionHours {
            // This is counted in hours. For example, 24 keeps deleted volumes for one day and 72
            // for three days. The nullable type lets the element be left out.
            get {
                return this.VolumeDeleteRetentionHoursField;
            }
            set {
                this.VolumeDeleteRetentionHoursField = value;
                // Assigning any value, including null, marks the element specified.
                this.VolumeDeleteRetentionHoursSpecified = true;
            }
        }
        
        /// <summary>
        ///     Lists volume counts by aggregate. 
        ///
        ///Cluster-Mode Element Name: "vserver-aggr-info-list"
        ///</summary>
        [XmlArray("vserver-aggr-info-list")]
        [XmlArrayItem("vserver-aggr-info")]
        public VserverAggrInfo[] VserverAggrInfoList {
            // There is one entry per aggregate, holding its volume counts. The same
            // null-versus-empty rule as AggrList applies.
            get {
                return this.VserverAggrInfoListField;
            }
            set {
                this.VserverAggrInfoListField = value;
            }
        }
        
        /// <summary>
        ///     Vserver name that the pool of resources is to be associated 
        ///     with. 
        ///
        ///Cluster-Mode Element Name: "vserver-name"
        ///</summary>
        [XmlElement("vserver-name")]
        public string VserverName {
            get {
                return this.VserverNameField;
            }
            set {
                this.VserverNameField = value;
            }
        }
        
        /// <summary>
        ///     The subtype of the vserver. Possible values: "default" - 
        ///     vserver represents a normal data serving vserver, "dp_destination" 
        ///     - vserver is a destination vserver that is participating in data 
        ///     protection peer relationship and it has been prevented from 
        ///     changing its configuration. Root volume and its protection 
        ///     information are replicated from source vserver. "sync_source" - 
        ///     vserver is a source of synchronous volime relationship, which 
        ///     means its migration will be prevented. "sync_destination" - 
        ///     vserver is a destination of a synchronous volume relationship, 
        ///     which means its migration will be prevented. 
        ///
        ///Cluster-Mode Element Name: "vserver-subtype"
        ///</summary>
        [XmlElement("vserver-subtype")]
        public string VserverSubtype {
            // Any subtype other than "default" restricts change. "dp_destination" blocks
            // configuration changes, and the two sync subtypes block migration.
            get {
                return this.VserverSubtypeField;
            }
            set {
                this.VserverSubtypeField = value;
            }
        }
        
        /// <summary>
        ///     The type of the vserver. Possible values: "node" - vserver 
        ///     provides services for administrative control of the cluster.  
        ///     "admin" - vserver provides administrative control for the 
        ///     cluster. Applicable only to ipspace "default".  "system" - 
        ///     vserver represents a logical construct under the cluster that 
        ///     houses a collection of aggregates that are dedicated for use  
        ///     with System Manager. "data" - vserver serves data to clients. 
        ///
        ///Cluster-Mode Element Name: "vserver-type"
        ///</summary>
        [XmlElement("vserver-type")]
        public string VserverType {
            // "admin" applies only to ipspace "default". Only "data" Vservers serve data to
            // clients.
            get {
                return this.VserverTypeField;
            }
            set {
                this.VserverTypeField = value;
            }
        }
    }
    
    /// <summary>
    ///The API is used to find out the differences between configurations of source
    ///and the destination vserver.
    ///<br></br>
    ///<b>Warning : DO NOT USE VSERVER DISASTER RECOVERY SETUP AND RELATED OPERATIONS</b>
    ///</summary>
    [XmlRoot("vserver-config-diff-get")]
    public partial class VserverConfigDiffGet : NaApi<VserverConfigDiffGetResult> {
        private ConfigDiffInfo DesiredAttributesField;
        private string DestinationVserverNameField;
        private long? InstanceField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool InstanceSpecified;
        private string[] KeysField;
        private string ObjectField;
        
        /// <summary>
        ///List of attributes to consider in diff computation.
        ///If not present, all attributes will be considered in the report.
        ///Possible values are "allowed-protocols", "disallowed-protocols".
        ///</summary>
        [XmlElement("desired-attributes")]
        public ConfigDiffInfo DesiredAttributes {
            // Only "allowed-protocols" and "disallowed-protocols" are recognized. A null value
            // compares all attributes.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        ///Name of the destination vserver.
        ///</summary>
        [XmlElement("destination-vserver-name")]
        public string DestinationVserverName {
            // The diff is computed for this destination against its source.
            get {
                return this.DestinationVserverNameField;
            }
            set {
                this.DestinationVserverNameField = value;
            }
        }
        
        /// <summary>
        ///Instance number
        ///</summary>
        [XmlElement("instance")]
        public long? Instance {
            get {
                return this.InstanceField;
            }
            set {
                // Any assignment, including null, marks the instance number as specified.
                this.InstanceField = value;
                this.InstanceSpecified = true;
            }
        }
        
        /// <summary>
        ///List of key value pair for the object under consideration.
        ///Key names should start with underscore character.
        ///
        ///Clustered Data ONTAP supports following field in this element
        ///_dest-lif-address - address of the destination node
        ///</summary>
        [XmlArrayItem("key-value-pair")]
        [XmlArray("keys")]
        public string[] Keys {
            // Every key name must start with an underscore, for example "_dest-lif-address" for
            // the destination node's address.
            get {
                return this.KeysField;
            }
            set {
                this.KeysField = value;
            }
        }
        
        /// <summary>
        ///Object type for which diff operation is performed.
        ///If object-key is not present, specified object will be considered as singleton object.
        ///To determine the correct singleton object name, type of object and keys used to locate particular instance of
        ///object on destination cluster, use these steps:
        ///<br></br>Execute <code>vserver-disaster-recovery-sync-status-get</code> API to get Vserver DR status information.
        ///<br></br>
        ///Following piece of information in the output of API will help you determine values for different elements that can
        ///be used for computing diff information.
        ///<br></br>
        ///Type         Value
        ///<br></br>
        ///Name         <code>vserver-name</code> field in the response
        ///<br></br>Object Type :<code>vserver-config-diff-apply-failed-info/name</code> field in the response
        ///<br></br>Keys   :<code>vserver-config-diff-apply-failed-info/key</code> field in the response.
        ///</summary>
        [XmlElement("object")]
        public string Object {
            // With no keys, the object is treated as a singleton. The name, object type and keys
            // come from the output of vserver-disaster-recovery-sync-status-get.
            get {
                return this.ObjectField;
            }
            set {
                this.ObjectField = value;
            }
        }
    }
    
    /// <summary>
    ///Results of <code>vserver-config-diff-get</code> request.
    ///Contains all the elements returned in <a href="?file=./p/results+struct-results.html">
    ///<results> response</results></a>.
    ///</summary>
    [XmlRoot("results")]
    public partial class VserverConfigDiffGetResult : ApiResult {
        private ConfigDiffInfo AttributesField;
        
        /// <summary>
        ///Attributes present on the source peer and not the destination peer.
        ///
        ///Clustered Data ONTAP supports following fields in this element
        ///
        ///allowed-protocols - list of allowed protocols.  This list consists of string elements. Each element represents an
        ///allowed protocol. The possible values for disallowed-protocol elements are: "nfs" and "cifs". The allowed-protocols
        ///element is only present when one or more protocol results are present on the source peer and not present on the
        ///destination peer.
        ///
        ///disallowed-protocols - list of disallowed protocols.  This list consists of string elements. Each element
        ///represents a disallowed protocol. The possible values for disallowed-protocol elements are: "nfs" and "cifs". The
        ///disallowed-protocols element is only present when one or more protocol results are present on the source peer and
        ///not present on the destination peer.
        ///
        ///gpo-policy - the protocol wildcard policy, which controls access to new protocols.  There are three valid policies -
        ///allow (allow new protocols), deny (disallow new protocols), and not_present (no policy exists for new protocols).
        ///The gpo-policy element is only present when a gpo-policy result is present on the source peer and not present on
        ///the destination peer.
        ///
        ///protocol-services - list of protocol service information.  The protocol-services element supports three
        ///sub-elements that may be repeated to express more than one protocol result.  The first sub-element is
        ///protocol-name - the protocol service that has a result present on the source peer and not the destination peer.  The
        ///possible values for protocol-name elements are "nfs" and "cifs". The second sub-element result-type - specifies the
        ///type of result that is present on the source peer and not the destination peer for the protocol service specified in
        ///protocol-name. The possible values for result-type are are "allowed", "denied", and "policy". The "allowed" value
        ///indicates that the result for the protocol service in protocol-name is allowed. The "denied" value indicates that
        ///the result for the protocol service in protocol-name is denied. The "policy" value indicates that the result for
        ///the protocol service in protocol-name is controlled by policy. The third sub-element result-value - specifies the
        ///value of the result that is present on the source peer and not the destination peer for the protocol service
        ///specified in protocol-name. The possible values for result-value are "enabled" and "disabled". The protocol-services
        ///element is only present when one or more protocol-service results are present on the source peer and not present on
        ///the destination peer.
        ///</summary>
        [XmlElement("attributes")]
        public ConfigDiffInfo Attributes {
            // This lists only what is present on the source and missing on the destination. Each
            // sub-element appears only when it has at least one such result.
            get {
                return this.AttributesField;
            }
            set {
                this.AttributesField = value;
            }
        }
    }
    
    /// <summary>
    ///Different attributes.
    ///</summary>
    [XmlRoot("attribute-info")]
    public partial class AttributeInfo : NaSerializable {
        private string AttributeField;
        private string DestinationVserverValueField;
        private string SourceVserverValueField;
        
        /// <summary>
        ///Attribute for which src and destination values are different. For lists, we need to iterate over the lists a few
        ///times to determine the overall diff. For example, we may need to perform this iteration of source list: {A, B, C}
        ///and {A, C} to know that A and C are common to both and B is unique to the source. We then perform a similar
        ///iteration to find out attributes that are unique to the destination vserver. In the below example, attribute value
        ///field will have "B" and the destination value will be empty.
        ///Possible values are "allowed-protocols", "disallowed-protocols".
        ///</summary>
        [XmlElement("attribute")]
        public string Attribute {
            // For example, comparing source {A, B, C} with destination {A, C} yields "B" as the
            // source value with an empty destination value. A second pass finds entries unique to
            // the destination.
            get {
                return this.AttributeField;
            }
            set {
                this.AttributeField = value;
            }
        }
        
        /// <summary>
        ///Value of the attribute on the destination vserver.
        ///A value will not be present if an attribute is in source
        ///list and not in the destination.
        ///</summary>
        [XmlElement("destination-vserver-value")]
        public string DestinationVserverValue {
            // This is absent when the attribute exists only on the source.
            get {
                return this.DestinationVserverValueField;
            }
            set {
                this.DestinationVserverValueField = value;
            }
        }
        
        /// <summary>
        ///Value of the attribute on the source vserver.
        ///A value will not be present if an attribute is in destination
        ///and not in the source.
        ///</summary>
        [XmlElement("source-vserver-value")]
        public string SourceVserverValue {
            // This is absent when the attribute exists only on the destination.
            get {
                return this.SourceVserverValueField;
            }
            set {
                this.SourceVserverValueField = value;
            }
        }
    }
}
