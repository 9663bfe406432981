using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Aggr {
    using System = global::System;
    /// <summary>
    /// Relocates ownership of aggregates (one or all) between the
    /// specified source node and its HA partner.  This command can also
    /// be used to relocate ownership of aggregates back to its current owner.
    /// You can monitor the progress of the aggregate relocation using
    /// the 'storage-failover show' CLI command.
    /// </summary>
    [Serializable()]
    [XmlRoot("aggr-relocation")]
    public class AggrRelocation: NaApi<AggrRelocationResult> {
        /// <summary>
        /// The server default for this option is true, under which RDB databases stay put. Leaving
        /// it unassigned therefore behaves like true, and only an explicit false relocates them
        /// along with all aggregates.
        /// </summary>
        private System.Nullable<bool> isNdoControllerUpgrade;
        
        /// <summary>
        /// Unset sends nothing and the server applies false. When relocating from a node taken over
        /// by its partner, the destination check is enforced unless this is explicitly true.
        /// </summary>
        private System.Nullable<bool> isOverrideDestinationChecks;
        
        /// <summary>
        /// An explicit false has the same effect as leaving it unset, but still writes the element
        /// into the request.
        /// </summary>
        private System.Nullable<bool> isOverrideVetoes;
        
        /// <summary>
        /// The default is false. Setting true only helps when the relocation would not be vetoed
        /// for version incompatibility.
        /// </summary>
        private System.Nullable<bool> isRelocateToHigherVersion;
        
        /// <summary>
        /// An aggregate name list.
        /// </summary>
        [XmlArray("aggregate-list")]
        [XmlArrayItem("string")]
        public string[] AggregateList { get; set; }
        
        /// <summary>
        /// Name of the destination node of the aggregate relocation.  Default
        /// value is the partner node of the source node.
        /// </summary>
        [XmlElement("destination-node-name")]
        public string DestinationNodeName { get; set; }
        
        /// <summary>
        /// The option applies only if all(aggregates) are to be relocated. Default
        /// value for this option is 'true'. When this parameter is set to 'true', RDB 
        /// databases will not be relocated. Please note that this option is only 
        /// valid when source and destination nodes are in an HA pair.
        /// </summary>
        [XmlElement("is-ndo-controller-upgrade")]
        public System.Nullable<bool> IsNdoControllerUpgrade {
            get { return isNdoControllerUpgrade; }
            // Null string members need no flag: a null SourceNodeName or DestinationNodeName is
            // left out, and the server picks the local node and its partner respectively.
            set { isNdoControllerUpgrade = value; IsNdoControllerUpgradeSpecified = true; }
        }
        
        /// <summary>
        /// Setting this option to 'true' will override the task
        /// destination matching. The destincation ndo-task-id of
        /// disruptive tasks are matched with the tasks working
        /// on the aggregates to be relocated from source-node
        /// to destination-node. This prevents continuous aggregate
        /// relocation on "dest-id" matching. However, this check is
        /// strictly enforced when relocating aggregates owned by
        /// a node taken over by its HA partner. The admin need
        /// to explicitly set this option to override the 'dest-id'
        /// matching. The default behavior is "false".
        /// </summary>
        [XmlElement("is-override-destination-checks")]
        public System.Nullable<bool> IsOverrideDestinationChecks {
            get { return isOverrideDestinationChecks; }
            // Assigning null still marks the element for serialization. Clear
            // IsOverrideDestinationChecksSpecified to drop it.
            set { isOverrideDestinationChecks = value; IsOverrideDestinationChecksSpecified = true; }
        }
        
        /// <summary>
        /// Specifies whether the operator is willing to accept vetoes
        /// (including destination_veto, if destination-node-name is specified)
        /// when relocating aggregates.  Default value is 'false'.
        /// </summary>
        [XmlElement("is-override-vetoes")]
        public System.Nullable<bool> IsOverrideVetoes {
            get { return isOverrideVetoes; }
            // Accepting vetoes also covers the destination veto when DestinationNodeName is set.
            set { isOverrideVetoes = value; IsOverrideVetoesSpecified = true; }
        }
        
        /// <summary>
        /// Relocate aggregate from a lower ONTAP release to higher ONTAP engineering
        /// release. Default value is 'false'.  Use with caution, only when you know
        /// aggregate relocation will not be vetoed for ARL version incompatibility.
        /// </summary>
        [XmlElement("is-relocate-to-higher-version")]
        public System.Nullable<bool> IsRelocateToHigherVersion {
            get { return isRelocateToHigherVersion; }
            // Same flag rule as the other relocation options: assignment sets it, and only
            // clearing the field resets it.
            set { isRelocateToHigherVersion = value; IsRelocateToHigherVersionSpecified = true; }
        }
        
        /// <summary>
        /// Source node from which the aggregates should be relocated.
        /// 'node' should be the node that normally owns the aggregate(s)
        /// to be relocated, or is the node that currently owns the aggregate(s).
        /// If left unspecified, 'source-node-name' will default to the node on
        /// which this command is executed.
        /// </summary>
        [XmlElement("source-node-name")]
        public string SourceNodeName { get; set; }
        
        /// <summary>
        /// Indicates whether element IsNdoControllerUpgrade is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsNdoControllerUpgradeSpecified;
        
        /// <summary>
        /// Indicates whether element IsOverrideDestinationChecks is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsOverrideDestinationChecksSpecified;
        
        /// <summary>
        /// Indicates whether element IsOverrideVetoes is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsOverrideVetoesSpecified;
        
        /// <summary>
        /// Indicates whether element IsRelocateToHigherVersion is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsRelocateToHigherVersionSpecified;
        
    }
    
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Cluster.Aggr.AggrRelocation"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class AggrRelocationResult: ApiResult {
    }
}
