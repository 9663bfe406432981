namespace GaldaLor.Filer.Cluster.Aggr {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Sets an option of an aggregate.
    /// </summary>
    [XmlRoot("aggr-set-option")]
    public partial class AggrSetOption : NaApi<AggrSetOptionResult> {
        private string AggregateField;
        private string OptionNameField;
        private string OptionValueField;
        
        /// <summary>
        /// Name of aggregate on which to set an option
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
        /// Name of the option
        /// Possible values:
        /// "resyncsnaptime": This is the number of minutes between resync checkpoints.  
        /// "ha_policy": This is to specify whether the aggregate is coupled to controller
        /// failover (CFO) or storage failover (SFO).  By default, that is to say the option
        /// is unset, the aggregate is controlled by CFO, not SFO. If an aggregate is controlled
        /// by CFO, the aggregate will participate in takeover and failback if the system is
        /// in controller failover mode. If the aggregate is controlled by SFO, it will participate
        /// in takeover/giveback if the system is in storage failover mode.  
        /// "lost_write_protect": This is to control the lost write protection for all data on
        /// aggregate.
        /// </summary>
        [XmlElement("option-name")]
        public string OptionName {
            // Option names and values travel as text pairs, for example name "lost_write_protect"
            // with value "on". Nothing in this class checks that a value fits its name.
            get {
                return this.OptionNameField;
            }
            set {
                this.OptionNameField = value;
            }
        }
        
        /// <summary>
        /// Value of the option. For "ha_policy", the possible values are:
        /// "cfo": controlled by controller failover.  
        /// "sfo": controlled by storage failover.  
        /// For "lost_write_protect", the possible values are:
        /// "on": to enable lost write protection.  
        /// "off": to disable lost write protection.
        /// </summary>
        [XmlElement("option-value")]
        public string OptionValue {
            get {
                return this.OptionValueField;
            }
            set {
                // For "resyncsnaptime" the value is a minute count written as text, so "30" sets a
                // checkpoint every half hour.
                this.OptionValueField = value;
            }
        }
    }
}
