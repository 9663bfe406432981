using System;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Cf {
    using System = global::System;
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Cluster.Cf.CfHwassistStatus"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class CfHwassistStatusResult: ApiResult {
        
        /// <summary>
        /// Backing field so the setter can also raise LocalHwassistPortSpecified. It stays null
        /// when the response has no local-hwassist-port element, which is the normal case while the
        /// local hwassist daemon is not running.
        /// </summary>
        private System.Nullable<long> localHwassistPort;
        
        /// <summary>
        /// Same pattern as localHwassistPort, for the partner node. It is null whenever no
        /// partner-hwassist-port element was read.
        /// </summary>
        private System.Nullable<long> partnerHwassistPort;
        
        /// <summary>
        /// Current keep-alive exchange status
        /// Keep alive status is typically
        /// 'unknown','reachable','unreachable'
        /// or `disabled'.  It is recommended
        /// that client programs only test for the
        /// 'disabled', 'reachable' and 'unreachable'
        /// value rather a specific string comparison.
        /// A neutral 'unknown' value indicates that the
        /// keep alive exchange status has not been
        /// determined.
        /// </summary>
        [XmlElement("keep-alive-status")]
        public string KeepAliveStatus { get; set; }
        
        /// <summary>
        /// Preferred corrective action that can 
        /// be taken to restore local hwassist support.
        /// </summary>
        [XmlElement("local-hwassist-inactive-corrective-action")]
        public string LocalHwassistInactiveCorrectiveAction { get; set; }
        
        /// <summary>
        /// The reason that local hwassist support 
        /// may be inactive.
        /// This element will only be present
        /// if local hwassist is inactive, and 
        /// the 'local-hwassist-port' 
        /// status is 'unknown'.
        /// </summary>
        [XmlElement("local-hwassist-inactive-reason")]
        public string LocalHwassistInactiveReason { get; set; }
        
        /// <summary>
        /// IP address of hwassist device on 
        /// the same subnet as the local node.
        /// </summary>
        [XmlElement("local-hwassist-ipaddr")]
        public string LocalHwassistIpaddr { get; set; }
        
        /// <summary>
        /// Port number that hwassist daemon is 
        /// listening at on the local node.
        /// This value will only be present if the
        /// hwassist daemon is running; that is, it
        /// is not 'inactive'.
        /// </summary>
        [XmlElement("local-hwassist-port")]
        public System.Nullable<long> LocalHwassistPort {
            // Returns null rather than a sentinel port number. Test HasValue before reading Value,
            // because Value on an empty Nullable throws InvalidOperationException.
            get { return localHwassistPort; }
            // Setting the flag is what makes XmlSerializer write this element. Assigning null
            // still sets it, so to leave the element out again, clear LocalHwassistPortSpecified
            // directly.
            set { localHwassistPort = value; LocalHwassistPortSpecified = true; }
        }
        
        /// <summary>
        /// The current status of the local hwassist 
        /// device.
        /// Local hwassist status is typically
        /// 'unknown', 'active', or 'inactive'.
        /// It is recommended that client programs
        /// only test for 'active' or 'inactive'
        /// value rather than a specific string
        /// comparison.
        /// A neutral 'unknown' value indicates that the
        /// status of the local hwassist agent has not been
        /// determined.
        /// </summary>
        [XmlElement("local-hwassist-status")]
        public string LocalHwassistStatus { get; set; }
        
        /// <summary>
        /// describes why partner status is unknown
        /// This element will only be present
        /// if partner is not connected,
        /// partner hwassist is not configured,
        /// and the 'partner-hwassist-port'
        /// status is 'unknown'.
        /// </summary>
        [XmlElement("no-status")]
        public string NoStatus { get; set; }
        
        /// <summary>
        /// Preferred corrective action that can 
        /// be taken to restore partner hwassist support.
        /// </summary>
        [XmlElement("partner-hwassist-inactive-corrective-action")]
        public string PartnerHwassistInactiveCorrectiveAction { get; set; }
        
        /// <summary>
        /// The reason that partner hwassist support 
        /// may be inactive.
        /// This element will only be present
        /// if partner hwassist is inactive, and 
        /// the 'partner-hwassist-port' 
        /// status is 'unknown'.
        /// </summary>
        [XmlElement("partner-hwassist-inactive-reason")]
        public string PartnerHwassistInactiveReason { get; set; }
        
        /// <summary>
        /// IP Address of Hwassist DEVICE on 
        /// the same subnet as the partner node.
        /// </summary>
        [XmlElement("partner-hwassist-ipaddr")]
        public string PartnerHwassistIpaddr { get; set; }
        
        /// <summary>
        /// Port number that remote hwassist daemon is 
        /// listening at on the partner node.
        /// This value will only be present if the
        /// remote hwassist daemon is running; that is, it
        /// is not 'inactive'.
        /// </summary>
        [XmlElement("partner-hwassist-port")]
        public System.Nullable<long> PartnerHwassistPort {
            // Null means the response had no partner-hwassist-port element. It is an expected
            // state, not a parse failure, so check HasValue before Value.
            get { return partnerHwassistPort; }
            // Mirrors the local port setter. Any assignment, null included, marks the element for
            // serialization until PartnerHwassistPortSpecified is cleared by hand.
            set { partnerHwassistPort = value; PartnerHwassistPortSpecified = true; }
        }
        
        /// <summary>
        /// The current status of the remote hwassist 
        /// device.
        /// Remote hwassist status is typically
        /// 'unknown', 'active', or 'inactive'.
        /// It is recommended that client programs
        /// only test for 'active' or 'inactive'
        /// value rather than a specific string
        /// comparison.
        /// A neutral 'unknown' value indicates that the
        /// status of the remote hwassist agent has not been
        /// determined, for example because the CFO daemon
        /// is not running.
        /// </summary>
        [XmlElement("partner-hwassist-status")]
        public string PartnerHwassistStatus { get; set; }
        
        /// <summary>
        /// This element determines whether the result
        /// element must be serialized.
        /// </summary>
        [XmlIgnore]
        public bool LocalHwassistPortSpecified;
        
        /// <summary>
        /// This element determines whether the result
        /// element must be serialized.
        /// </summary>
        [XmlIgnore]
        public bool PartnerHwassistPortSpecified;
        
    }
}
