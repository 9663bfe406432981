/*
 * Two scan engine records are mapped to XML: one for an event and one for a connection's status.
 * They repeat several string members (DisconnectReason, Lif, Node, Server, Vendor, Version and
 * Vserver) but share no base beyond NaSerializable, so code that copies between them has to move
 * each member by hand. The time members are plain ints with no Specified flag, so they are always
 * written and read as 0 when missing. The count and the engine status are nullable, with Specified
 * flags raised by their setters.
 */
namespace GaldaLor.Filer.Cluster.Vscan {
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    ///<para>
    /// The information about the scan engine connected to storage
    /// system.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vscan-events-info")]
    public partial class VscanEventsInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// The occurrence count is a nullable long. It is null, with
        /// ConsecutiveOccurrenceCountSpecified false, when the event XML carries no
        /// consecutive-occurrence-count element.
        /// </summary>
        private long? ConsecutiveOccurrenceCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ConsecutiveOccurrenceCountSpecified;
        private string DisconnectReasonField;
        /// <summary>
        /// EventTime is a non-nullable int without a flag, so it is always written, and it reads as
        /// 0 when event-time is absent. A value above 2147483647 in the XML cannot fit an int, so
        /// reading it fails.
        /// </summary>
        private int EventTimeField;
        private string EventTypeField;
        private string FilePathField;
        private string LifField;
        private string NodeField;
        /// <summary>
        /// The engine status is held as a nullable decimal rather than as text, so the XML value
        /// must parse as a number or deserialization fails.
        /// </summary>
        private decimal? ScanEngineStatusField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool ScanEngineStatusSpecified;
        /// <summary>
        /// The server, vendor and version are kept as raw strings, so comparing versions is a text
        /// comparison.
        /// </summary>
        private string ServerField;
        private string VendorField;
        private string VersionField;
        private string VserverField;
        [global::System.Xml.Serialization.XmlElementAttribute("consecutive-occurrence-count")]
        public long? ConsecutiveOccurrenceCount {
            get {
                return this.ConsecutiveOccurrenceCountField;
            }
            set {
                this.ConsecutiveOccurrenceCountField = value;
                // The flag is raised on every assignment, including null, so an event built in
                // code marks the count as specified once it has been touched.
                this.ConsecutiveOccurrenceCountSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("disconnect-reason")]
        public string DisconnectReason {
            get {
                return this.DisconnectReasonField;
            }
            set {
                this.DisconnectReasonField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("event-time")]
        public int EventTime {
            get {
                return this.EventTimeField;
            }
            set {
                this.EventTimeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("event-type")]
        public string EventType {
            get {
                return this.EventTypeField;
            }
            set {
                this.EventTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("file-path")]
        public string FilePath {
            get {
                return this.FilePathField;
            }
            set {
                this.FilePathField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("lif")]
        public string Lif {
            get {
                return this.LifField;
            }
            set {
                this.LifField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("scan-engine-status")]
        public decimal? ScanEngineStatus {
            get {
                return this.ScanEngineStatusField;
            }
            set {
                this.ScanEngineStatusField = value;
                this.ScanEngineStatusSpecified = true;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("server")]
        public string Server {
            get {
                return this.ServerField;
            }
            set {
                this.ServerField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vendor")]
        public string Vendor {
            get {
                return this.VendorField;
            }
            set {
                this.VendorField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
        public string Vserver {
            get {
                return this.VserverField;
            }
            set {
                this.VserverField = value;
            }
        }
    }
    
    /// <summary>
    ///<para>
    /// The information about the scan engine connected to storage
    /// system.
    ///</para>
    ///</summary>
    [global::System.Xml.Serialization.XmlRootAttribute("vscan-connection-status-all-info")]
    public partial class VscanConnectionStatusAllInfo : GaldaLor.NaSerializable {
        /// <summary>
        /// ConnectedSince and DisconnectedSince are both plain ints. Both are always written, and
        /// each reads as 0 when missing, so 0 cannot be told apart from an absent time.
        /// </summary>
        private int ConnectedSinceField;
        private string DisconnectReasonField;
        private int DisconnectedSinceField;
        private string LifField;
        private string NodeField;
        /// <summary>
        /// The privileged user name is plain text and is not checked or parsed here.
        /// </summary>
        private string PrivilegedUserField;
        private string ServerField;
        /// <summary>
        /// The server status and server type are free text; nothing in this class restricts them to
        /// known values.
        /// </summary>
        private string ServerStatusField;
        private string ServerTypeField;
        private string VendorField;
        private string VersionField;
        /// <summary>
        /// The vserver name is null when the vserver element is missing from the connection record.
        /// </summary>
        private string VserverField;
        [global::System.Xml.Serialization.XmlElementAttribute("connected-since")]
        public int ConnectedSince {
            get {
                return this.ConnectedSinceField;
            }
            set {
                this.ConnectedSinceField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("disconnect-reason")]
        public string DisconnectReason {
            get {
                return this.DisconnectReasonField;
            }
            set {
                this.DisconnectReasonField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("disconnected-since")]
        public int DisconnectedSince {
            get {
                return this.DisconnectedSinceField;
            }
            set {
                this.DisconnectedSinceField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("lif")]
        public string Lif {
            get {
                return this.LifField;
            }
            set {
                this.LifField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("node")]
        public string Node {
            get {
                return this.NodeField;
            }
            set {
                this.NodeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("privileged-user")]
        public string PrivilegedUser {
            get {
                return this.PrivilegedUserField;
            }
            set {
                this.PrivilegedUserField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("server")]
        public string Server {
            get {
                return this.ServerField;
            }
            set {
                this.ServerField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("server-status")]
        public string ServerStatus {
            get {
                return this.ServerStatusField;
            }
            set {
                this.ServerStatusField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("server-type")]
        public string ServerType {
            get {
                return this.ServerTypeField;
            }
            set {
                this.ServerTypeField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vendor")]
        public string Vendor {
            get {
                return this.VendorField;
            }
            set {
                this.VendorField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("version")]
        public string Version {
            get {
                return this.VersionField;
            }
            set {
                this.VersionField = value;
            }
        }
        
        [global::System.Xml.Serialization.XmlElementAttribute("vserver")]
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
