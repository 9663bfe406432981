namespace GaldaLor.Filer.Cluster.ClusterImage {
    using global::System.Xml.Serialization;

    /// <summary>
    /// This verb configures, initiates or estimates a non-disruptive update of the entire cluster.  Since upgrade of the node performs the reboot, the ZAPI call can return the failure status. Use cluster-image-update-progress-iter to see the update progress.
    /// </summary>

    [XmlRoot("cluster-image-update")]
    public partial class ClusterImageUpdate : global::GaldaLor.NaApi<ClusterImageUpdateResult>
    {
        private bool? EstimateOnlyField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EstimateOnlySpecified;
        private bool? ForceRollingField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ForceRollingSpecified;
        private bool? IgnoreValidationWarningField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IgnoreValidationWarningSpecified;
        private string[] NodesField;
        private string PackageVersionField;
        private string PauseAfterField;
        private long? StabilizeMinutesField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool StabilizeMinutesSpecified;

        /// <summary>
        /// If true, only an estimate of the non-disruptive update time is returned instead of performing the update.
        /// </summary>
        
        [XmlElement("estimate-only")]
        public bool? EstimateOnly {
            get { return EstimateOnlyField; }
            // Any assignment, null included, flags EstimateOnlySpecified. With true, only an
            // estimate is returned and no update is performed.
            set { EstimateOnlyField = value; EstimateOnlySpecified = true; }
        }
        
        /// <summary>
        /// Force rolling update even when target software is system.restore.version.
        /// </summary>
        
        [XmlElement("force-rolling")]
        public bool? ForceRolling {
            get { return ForceRollingField; }
            // Same Specified rule. It matters only when the target software is
            // system.restore.version.
            set { ForceRollingField = value; ForceRollingSpecified = true; }
        }
        
        /// <summary>
        /// Specifies whether to continue with the update even when warnings are encountered. <br /> This option should be used with caution after thorough understanding of all warnings.
        /// </summary>
        
        [XmlElement("ignore-validation-warning")]
        public bool? IgnoreValidationWarning {
            get { return IgnoreValidationWarningField; }
            // Same Specified rule. With true, the update continues past validation warnings.
            set { IgnoreValidationWarningField = value; IgnoreValidationWarningSpecified = true; }
        }
        
        /// <summary>
        /// list of nodes names in the cluster.
        /// </summary>
        
        [XmlArray("nodes")]
        [XmlArrayItem("node-name")]
        public string[] Nodes {
            get { return NodesField; }
            // Null leaves out the nodes element, while an empty array sends an empty one. Each
            // entry becomes a node-name element.
            set { NodesField = value; }
        }
        
        /// <summary>
        /// Specifies the software package to install on the cluster. If the set images command has been used to prime the cluster with a software package, you can use that package to update the cluster by specifying its version here. If the set images command has not been used or if you do not want to use a primed package, you can specify a software package for a remote package-repository or a local folder.
        /// </summary>
        
        [XmlElement("package-version")]
        public string PackageVersion {
            get { return PackageVersionField; }
            set { PackageVersionField = value; }
        }
        
        /// <summary>
        /// Indicates when the update operation should be paused. <br />
        /// 
        /// Possible values:
        /// 
        /// <ul>
        /// 
        ///   <li>"storage_failover_begins" -
        ///     update proceeds until the storage failover begins for the first node or HA pair.
        /// 
        ///   </li>
        /// 
        ///   <li>"storage_giveback_begins" -
        ///     update proceeds until the storage giveback begins for the first node or HA pair.
        /// 
        ///   </li>
        /// 
        ///   <li>"none" -  (default) update proceeds through update of all nodes.
        /// 
        ///   </li>
        /// 
        /// </ul>
        /// 
        /// 
        /// </summary>
        
        [XmlElement("pause-after")]
        public string PauseAfter {
            get { return PauseAfterField; }
            // Values use underscores, unlike the hyphenated element names. The default "none" runs
            // the update through every node.
            set { PauseAfterField = value; }
        }
        
        /// <summary>
        /// maximum time in minutes after node reboot to declare that node reboot succeeded.
        /// </summary>
        
        [XmlElement("stabilize-minutes")]
        public long? StabilizeMinutes {
            get { return StabilizeMinutesField; }
            // Counted in minutes. For example, 15 allows up to 900 seconds after a reboot before
            // the reboot is declared successful.
            set { StabilizeMinutesField = value; StabilizeMinutesSpecified = true; }
        }
    }

    /// <summary>
    /// ZAPI results for the <see cref="ClusterImageUpdate"/> API.
    /// </summary>

    [XmlRoot("results")]
    public class ClusterImageUpdateResult : global::GaldaLor.ApiResult
    {
    }
}
