namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Modifies the RAID type of an aggregate.
    /// </summary>
    [XmlRoot("aggr-modify-raid-type")]
    public partial class AggrModifyRaidType : NaApi<AggrModifyRaidTypeResult> {
        private string AggregateField;
        private string DiskTypeField;
        private string RaidTypeField;
        
        /// <summary>
        /// Name of aggregate
        /// </summary>
        [XmlElement("aggregate")]
        public string Aggregate {
            get {
                return this.AggregateField;
            }
            set {
                this.AggregateField = value;
            }
        }
        
        /// <summary>
        /// Type(s) of disk(s) to use for new disks in aggregate.
        /// Valid values for this parameter are 'storage', 'SATA', and 'SAS'. SATA and SAS
        /// are aliases for the storage disk type. This is a comma delimited list
        /// of disk types.  If no value is specified, the disk type used is the same type used
        /// when the aggregate was created.
        /// </summary>
        [XmlElement("disk-type")]
        public string DiskType {
            // A comma-delimited list in one string, such as "SATA,SAS", where both entries map to
            // the storage type. A null value omits the element from the request.
            get {
                return this.DiskTypeField;
            }
            set {
                this.DiskTypeField = value;
            }
        }
        
        /// <summary>
        /// Required new raid-type of aggregate to be modified.
        /// Valid values are:
        /// "dparity".
        /// If the aggregate is "dparity", then the raid-type can be modified to "dparity".
        /// </summary>
        [XmlElement("raid-type")]
        public string RaidType {
            get {
                return this.RaidTypeField;
            }
            set {
                this.RaidTypeField = value;
            }
        }
    }
}
