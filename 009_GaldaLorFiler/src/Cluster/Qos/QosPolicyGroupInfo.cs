namespace GaldaLor.Filer.Cluster.Qos {
    using System = global::System;
    using global::System.Xml.Serialization;
    /// <summary>
    /// A Qos policy group element is a container that stores a maximum
    /// throughput for a cluster-wide policy group as well as containing
    /// the collection of workloads that are currently running under the
    /// policy group. A workload will be enforced by the QoS subsystem
    /// with a notion of cluster-wide throughput. This is achieved by
    /// separating the workload and the policy group abstractions and
    /// also providing a pgid unique for a Vserver scope.Different
    /// policy groups can share the same pgid to achieve coordination
    /// at a Vserver level. Also the same policy group can be used to
    /// coordinate more than one workload also. The throughput information
    /// for the policy groups is stored in the registry from where the
    /// QoS policy thread agent reads and gets the information to
    /// schedule its work for the policy group.The throughput defined
    /// is cluster wide.
    /// The response will have a list of policy groups
    /// and their details, which can be displayed by using the
    /// parameters specified under DESIRED ATTRIBUTES.
    /// </summary>
    [XmlRoot("qos-policy-group-info")]
    public partial class QosPolicyGroupInfo : GaldaLor.NaSerializable {
        private string MaxThroughputField;
        private global::System.Nullable<long> NumWorkloadsField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool NumWorkloadsSpecified;
        private global::System.Nullable<long> PgidField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PgidSpecified;
        private string PolicyGroupField;
        private string PolicyGroupClassField;
        private string UuidField;
        private string VserverField;
        /// <summary>
        /// Specifies the maximim throughput in bytes per second or IOPs.
        /// </summary>
        [XmlElement("max-throughput")]
        public string MaxThroughput {
            // Kept as a string because the limit can be in bytes per second or in IOPS, so the
            // unit travels with the value.
            get {
                return this.MaxThroughputField;
            }
            set {
                this.MaxThroughputField = value;
            }
        }
        
        /// <summary>
        /// Specifies the Number of workloads bound to the policy group.
        /// </summary>
        [XmlElement("num-workloads")]
        public System.Nullable<long> NumWorkloads {
            // Counts the workloads bound to the group; 0 means the group currently governs none.
            get {
                return this.NumWorkloadsField;
            }
            set {
                this.NumWorkloadsField = value;
                this.NumWorkloadsSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the policy group identifier which is
        /// obtained by hashing the policy group name.
        /// </summary>
        [XmlElement("pgid")]
        public System.Nullable<long> Pgid {
            // Derived by hashing the group name, so it is not unique; separate groups may share a
            // pgid to coordinate within a Vserver. Use Uuid to tell groups apart.
            get {
                return this.PgidField;
            }
            set {
                this.PgidField = value;
                this.PgidSpecified = true;
            }
        }
        
        /// <summary>
        /// Specifies the policy group name.
        /// </summary>
        [XmlElement("policy-group")]
        public string PolicyGroup {
            get {
                return this.PolicyGroupField;
            }
            set {
                this.PolicyGroupField = value;
            }
        }
        
        /// <summary>
        /// Specifies the type of policy group.
        /// </summary>
        [XmlElement("policy-group-class")]
        public string PolicyGroupClass {
            get {
                return this.PolicyGroupClassField;
            }
            set {
                this.PolicyGroupClassField = value;
            }
        }
        
        /// <summary>
        /// Specifies the policy group's uuid.
        /// </summary>
        [XmlElement("uuid")]
        public string Uuid {
            get {
                return this.UuidField;
            }
            set {
                this.UuidField = value;
            }
        }
        
        /// <summary>
        /// Specifies the Vserver identifier for the
        /// object workload bindings.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
}
