namespace GaldaLor.Filer.Vserver.Vscan
{
    using System;
    using global::System.Xml.Serialization;
    using global::System.ComponentModel;

    /// <summary>
    /// GaldaLor Vscan Events Info.
    /// </summary>
    [XmlRoot("vscan-events-info")]
    public partial class VscanEventsInfo : NaSerializable
    {
        
        /// <summary>
        /// <para>
        /// Indicates the number of consecutive occurrences to this error.
        /// </para>
        /// </summary>
        [XmlElement("consecutive-occurrence-count")]
        public long? ConsecutiveOccurrenceCount
        {
            // Counts back-to-back repeats of the same error. Null and a false Specified flag both
            // mean the element was absent; a value of 0 is not the same thing.
            get { return ConsecutiveOccurrenceCountField; }
            set 
            { 
                ConsecutiveOccurrenceCountField = value;
                ConsecutiveOccurrenceCountSpecified = true;
            }
        }
        protected long? ConsecutiveOccurrenceCountField;
        /// <summary>
        /// Indicates whether the
        /// ConsecutiveOccurrenceCount element is specified in the instance XML.
        /// <para>
        /// Indicates the number of consecutive occurrences to this error.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ConsecutiveOccurrenceCountSpecified;
        
        /// <summary>
        /// <para>
        /// Indicates the reason for disconnecting a Vscan connection.
        /// </para>
        /// </summary>
        [XmlElement("disconnect-reason")]
        public string DisconnectReason
        {
            // Filled for disconnect events and read together with Server, which names the Vscan
            // server that dropped.
            get { return DisconnectReasonField; }
            set { DisconnectReasonField = value; }
        }
        protected string DisconnectReasonField;
        
        /// <summary>
        /// <para>
        /// Indicates the time at which an event has occurred.
        /// </para>
        /// </summary>
        [XmlElement("event-time")]
        public int EventTime
        {
            // A plain int with no Specified flag. XmlSerializer always writes it, and when the
            // element is missing on read it stays 0. Because of this, 0 cannot be told apart from
            // an absent time.
            get { return EventTimeField; }
            set { EventTimeField = value; }
        }
        protected int EventTimeField;
        
        /// <summary>
        /// <para>
        /// Indicates the event which took place. Possible values include:
        /// virus-file-found, scanner-busy, engine-timeout, engine-failure,
        /// update-failed, exceeded-max-queue-req, invalid-server-user-response,
        /// failed-to-create-connection.
        /// </para>
        /// </summary>
        [XmlElement("event-type")]
        public string EventType
        {
            // Any string is accepted here; no enum guards the value. Compare it against the names
            // listed in the summary as text, and expect an unlisted value to deserialize without
            // error.
            get { return EventTypeField; }
            set { EventTypeField = value; }
        }
        protected string EventTypeField;
        
        /// <summary>
        /// <para>
        /// Indicates the file path at which the event has occurred.
        /// </para>
        /// <para>
        /// If event is not a virus file related one, this field will be empty.
        /// </para>
        /// </summary>
        [XmlElement("file-path")]
        public string FilePath
        {
            // Empty for events not tied to a virus file. An empty path is normal for events such
            // as scanner-busy or engine-timeout.
            get { return FilePathField; }
            set { FilePathField = value; }
        }
        protected string FilePathField;
        
        /// <summary>
        /// <para>
        /// Indicated the Lif which was used to create the connection, to
        /// receive event info.
        /// </para>
        /// </summary>
        [XmlElement("lif")]
        public string Lif
        {
            get { return LifField; }
            set { LifField = value; }
        }
        protected string LifField;
        
        /// <summary>
        /// <para>
        /// Indicates the node name on which the event has occurred.
        /// </para>
        /// </summary>
        [XmlElement("node")]
        public string Node
        {
            get { return NodeField; }
            set { NodeField = value; }
        }
        protected string NodeField;
        
        /// <summary>
        /// <para>
        /// Indicates the engine status when the event has occurred.
        /// </para>
        /// <para>
        /// If event has occurred because engine was not available, the value
        /// for this field will be 0.
        /// </para>
        /// </summary>
        [XmlElement("scan-engine-status")]
        public decimal? ScanEngineStatus
        {
            // A value of 0 means the engine was unavailable when the event happened. That is a
            // real status, distinct from a missing element, which leaves this property null and
            // ScanEngineStatusSpecified false.
            get { return ScanEngineStatusField; }
            set 
            { 
                ScanEngineStatusField = value;
                ScanEngineStatusSpecified = true;
            }
        }
        protected decimal? ScanEngineStatusField;
        /// <summary>
        /// Indicates whether the
        /// ScanEngineStatus element is specified in the instance XML.
        /// <para>
        /// Indicates the engine status when the event has occurred.
        /// </para>
        /// <para>
        /// If event has occurred because engine was not available, the value
        /// for this field will be 0.
        /// </para>
        /// </summary>
        [XmlIgnore]
        [Browsable(false)]
        public bool ScanEngineStatusSpecified;
        
        /// <summary>
        /// <para>
        /// Indicates the Vscan server IP address from which the disconnect has
        /// occurred.
        /// </para>
        /// </summary>
        [XmlElement("server")]
        public string Server
        {
            // The Vscan server address is held as text; nothing here parses or validates it.
            get { return ServerField; }
            set { ServerField = value; }
        }
        protected string ServerField;
        
        /// <summary>
        /// <para>
        /// Indicates the vendor ID of the installed Vscan server.
        /// </para>
        /// </summary>
        [XmlElement("vendor")]
        public string Vendor
        {
            // Vendor and Version describe the installed Vscan server, not the storage system.
            get { return VendorField; }
            set { VendorField = value; }
        }
        protected string VendorField;
        
        /// <summary>
        /// <para>
        /// Indicates the version of the installed Vscan server.
        /// </para>
        /// </summary>
        [XmlElement("version")]
        public string Version
        {
            get { return VersionField; }
            set { VersionField = value; }
        }
        protected string VersionField;
        
        /// <summary>
        /// vserver of type VserverNameString.
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
        protected string VserverField;
    }
}
