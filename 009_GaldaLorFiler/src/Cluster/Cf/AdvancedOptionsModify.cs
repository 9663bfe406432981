using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Cf {
    using System = global::System;
    /// <summary>
    /// Modifies the advanced options.
    /// </summary>
    [Serializable()]
    [XmlRoot("advanced-options-modify")]
    public class AdvancedOptionsModify: NaSerializable {
        /// <summary>
        /// Seconds, as an int. For example, 3600 is one hour, and anything up to 2,147,483,647
        /// fits.
        /// </summary>
        private System.Nullable<int> aggregateMigrationTimeout;
        
        private System.Nullable<bool> propagateMailboxEnabled;
        
        private System.Nullable<int> readInterval;
        
        private System.Nullable<int> writeInterval;
        
        /// <summary>
        /// Specifies the maximum time limit (in seconds) for aggregate
		///     Giveback operations.  The default value is 3600 seconds.
        /// </summary>
        [XmlElement("aggregate-migration-timeout")]
        public System.Nullable<int> AggregateMigrationTimeout {
            get { return aggregateMigrationTimeout; }
            // Each assignment flags only its own option. A request built with just this property
            // set sends aggregate-migration-timeout and no other option element.
            set { aggregateMigrationTimeout = value; AggregateMigrationTimeoutSpecified = true; }
        }
        
        /// <summary>
        /// Specifies the time duration for CIFS shutdown.  The valid 
		///     input values are zero seconds (0s), twenty seconds (20s), 
		///     sixty seconds (60s), three hundred seconds (300s), or 
		///     eight hundred and forty seconds (840s).  The default 
		///     value is twenty seconds (20s).
        /// </summary>
        [XmlElement("cifs-ndo-duration")]
        public string CifsNdoDuration { get; set; }
        
        /// <summary>
        /// When the giveback operation fails because of CIFS sessions (veto), 
		///     propagate any mailbox locks that need to be shared with other 
		///     files on the target node instead of initiating Mailslot 
		///     Termination option.  The default value is to initiate Mailslot
		///     Termination.
        /// </summary>
        [XmlElement("propagate-mailbox-enabled")]
        public System.Nullable<bool> PropagateMailboxEnabled {
            // Three states matter here: unassigned sends nothing, while false and true are both
            // sent explicitly. Assigning false is therefore not the same as leaving it unset.
            get { return propagateMailboxEnabled; }
            set { propagateMailboxEnabled = value; PropagateMailboxEnabledSpecified = true; }
        }
        
        /// <summary>
        /// Specifies the time interval (in seconds) during which to read
		///     the configuration of the partner.  The default value is 25 seconds.
        /// </summary>
        [XmlElement("read-interval")]
        public System.Nullable<int> ReadInterval {
            get { return readInterval; }
            // Seconds. With both defaults, the read interval of 25 is far shorter than the write
            // interval of 1800, which is half an hour.
            set { readInterval = value; ReadIntervalSpecified = true; }
        }
        
        /// <summary>
        /// Specifies the time interval (in seconds) during which the 
		///     configuration of the partner must be written, after the node has
		///     sent the giveback request.  The default value is 1800 seconds.
        /// </summary>
        [XmlElement("write-interval")]
        public System.Nullable<int> WriteInterval {
            get { return writeInterval; }
            // The flag only ever goes from false to true through this setter. Reusing one instance
            // for a second request resends WriteInterval unless WriteIntervalSpecified is cleared.
            set { writeInterval = value; WriteIntervalSpecified = true; }
        }
        
        /// <summary>
        /// Indicates whether element AggregateMigrationTimeout is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool AggregateMigrationTimeoutSpecified;
        
        /// <summary>
        /// Indicates whether element PropagateMailboxEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool PropagateMailboxEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element ReadInterval is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool ReadIntervalSpecified;
        
        /// <summary>
        /// Indicates whether element WriteInterval is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool WriteIntervalSpecified;
        
    }
}
