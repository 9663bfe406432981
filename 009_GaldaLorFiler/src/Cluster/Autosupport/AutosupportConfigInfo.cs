/*
 * Maps the AutoSupport configuration element to and from XML through System.Xml.Serialization,
 * with one property per child element. Each value-type setting is a nullable field paired with a
 * public bool named after it plus Specified, which the serializer checks before writing the
 * element and sets when it reads one. Every such setter raises its flag, even when given null, and
 * nothing in the class lowers it. Strings and string arrays have no flag: a null reference is
 * simply left out. Arrays are stored and handed back as the same reference, with no copying.
 */
namespace GaldaLor.Filer.Cluster.Autosupport {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Configuration information for the AutoSupport subsystem.
    /// </summary>
    [XmlRoot("autosupport-config-info")]
    public partial class AutosupportConfigInfo : NaSerializable {
        /// <summary>
        /// String settings such as this one need no flag, because the serializer leaves the element
        /// out while the reference is null.
        /// </summary>
        private string FromField;
        private global::System.Nullable<bool> IsEnabledField;
        /// <summary>
        /// False until IsEnabled is assigned or an is-enabled element is read, which keeps an
        /// untouched option out of outgoing XML.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsEnabledSpecified;
        private global::System.Nullable<bool> IsLocalCollectionEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsLocalCollectionEnabledSpecified;
        private global::System.Nullable<bool> IsNhtDataEnabledField;
        /// <summary>
        /// With this flag raised, an explicit false is written as is-nht-data-enabled, while an
        /// untouched property writes nothing; the two cases differ only in the flag.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNhtDataEnabledSpecified;
        private global::System.Nullable<bool> IsNodeInSubjectField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsNodeInSubjectSpecified;
        private global::System.Nullable<bool> IsOndemandDownloadEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOndemandDownloadEnabledSpecified;
        private global::System.Nullable<bool> IsOndemandEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOndemandEnabledSpecified;
        private global::System.Nullable<bool> IsOndemandRemoteDiagEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsOndemandRemoteDiagEnabledSpecified;
        private global::System.Nullable<bool> IsPerfDataEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPerfDataEnabledSpecified;
        private global::System.Nullable<bool> IsPrivateDataRemovedField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsPrivateDataRemovedSpecified;
        private global::System.Nullable<bool> IsReminderEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsReminderEnabledSpecified;
        private global::System.Nullable<bool> IsSupportEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsSupportEnabledSpecified;
        private global::System.Nullable<bool> IsThrottleEnabledField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsThrottleEnabledSpecified;
        private string LastSubjectField;
        /// <summary>
        /// A 32-bit int; this class does no conversion to a date or time, so callers get the raw
        /// number from the reply.
        /// </summary>
        private global::System.Nullable<int> LastTimestampField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool LastTimestampSpecified;
        /// <summary>
        /// Array settings carry no flag: a null array leaves out the whole mail-hosts wrapper.
        /// </summary>
        private string[] MailHostsField;
        /// <summary>
        /// Rates and sizes are held as decimal, wider than the int and long used for the other
        /// numeric settings in this class.
        /// </summary>
        private global::System.Nullable<decimal> MaxDownloadRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxDownloadRateSpecified;
        private global::System.Nullable<decimal> MaxHttpSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxHttpSizeSpecified;
        private global::System.Nullable<decimal> MaxSmtpSizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxSmtpSizeSpecified;
        private global::System.Nullable<decimal> MaxUploadRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxUploadRateSpecified;
        /// <summary>
        /// An int like LastTimestamp; 0 with the flag raised is written out, which is distinct from
        /// leaving the setting unset.
        /// </summary>
        private global::System.Nullable<int> MinimumPrivateDataLengthField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MinimumPrivateDataLengthSpecified;
        private string NodeNameField;
        /// <summary>
        /// Noteto, PartnerAddress, SupportAddress and To each write their entries as mail-address
        /// children inside their own wrapper element.
        /// </summary>
        private string[] NotetoField;
        /// <summary>
        /// Polling interval and retry count use long; a number in the XML outside long's range
        /// makes deserialization fail rather than being clamped.
        /// </summary>
        private global::System.Nullable<long> OndemandPollingIntervalField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool OndemandPollingIntervalSpecified;
        /// <summary>
        /// URLs are kept as plain strings; nothing in this class parses or checks them.
        /// </summary>
        private string OndemandServerUrlField;
        private string[] PartnerAddressField;
        private string PayloadFormatField;
        /// <summary>
        /// The time window is stored as text; this class does not split or parse its two parts.
        /// </summary>
        private string PeriodicTxWindowField;
        private string PostUrlField;
        private string ProxyUrlField;
        private string PutUrlField;
        private global::System.Nullable<long> RetryCountField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool RetryCountSpecified;
        /// <summary>
        /// Unlike RetryCount, the retry interval is text, so it has no Specified flag and its
        /// format is not checked here.
        /// </summary>
        private string RetryIntervalField;
        private string[] SupportAddressField;
        private string[] ToField;
        /// <summary>
        /// As with the other strings, no set of allowed transport values is enforced here.
        /// </summary>
        private string TransportField;
        
        /// <summary>
        /// From address for outbound AutoSupport messages
        /// </summary>
        [XmlElement("from")]
        public string From {
            get {
                return this.FromField;
            }
            set {
                this.FromField = value;
            }
        }
        
        /// <summary>
        /// AutoSupport enabled if true
        /// </summary>
        [XmlElement("is-enabled")]
        public System.Nullable<bool> IsEnabled {
            get {
                return this.IsEnabledField;
            }
            set {
                this.IsEnabledField = value;
                // Raised even when value is null, so assigning null after a real value does not
                // clear the flag.
                this.IsEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// AutoSupport local collection enabled if true
        /// </summary>
        [XmlElement("is-local-collection-enabled")]
        public System.Nullable<bool> IsLocalCollectionEnabled {
            // Returns null both when the element was absent and when null was assigned;
            // IsLocalCollectionEnabledSpecified tells the two apart.
            get {
                return this.IsLocalCollectionEnabledField;
            }
            set {
                this.IsLocalCollectionEnabledField = value;
                this.IsLocalCollectionEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// NHT data collection enabled if true
        /// </summary>
        [XmlElement("is-nht-data-enabled")]
        public System.Nullable<bool> IsNhtDataEnabled {
            get {
                return this.IsNhtDataEnabledField;
            }
            set {
                this.IsNhtDataEnabledField = value;
                this.IsNhtDataEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// If true, hostname in AutoSupport subject is same as the nodename
        /// </summary>
        [XmlElement("is-node-in-subject")]
        public System.Nullable<bool> IsNodeInSubject {
            get {
                return this.IsNodeInSubjectField;
            }
            // Deserialization assigns through this setter, so reading an is-node-in-subject
            // element raises the flag just as a caller's assignment does.
            set {
                this.IsNodeInSubjectField = value;
                this.IsNodeInSubjectSpecified = true;
            }
        }
        
        /// <summary>
        /// True if on-demand download is enabled.
        /// </summary>
        [XmlElement("is-ondemand-download-enabled")]
        public System.Nullable<bool> IsOndemandDownloadEnabled {
            get {
                return this.IsOndemandDownloadEnabledField;
            }
            set {
                this.IsOndemandDownloadEnabledField = value;
                this.IsOndemandDownloadEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// True if on-demand is enabled.
        /// </summary>
        [XmlElement("is-ondemand-enabled")]
        public System.Nullable<bool> IsOndemandEnabled {
            get {
                return this.IsOndemandEnabledField;
            }
            // Setting this leaves the on-demand download and remote-diagnostic properties
            // untouched; each on-demand switch is held and written on its own.
            set {
                this.IsOndemandEnabledField = value;
                this.IsOndemandEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// True if remote diagnostic is enabled in on-demand.
        /// </summary>
        [XmlElement("is-ondemand-remote-diag-enabled")]
        public System.Nullable<bool> IsOndemandRemoteDiagEnabled {
            get {
                return this.IsOndemandRemoteDiagEnabledField;
            }
            set {
                this.IsOndemandRemoteDiagEnabledField = value;
                this.IsOndemandRemoteDiagEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Performance data collection enabled if true
        /// </summary>
        [XmlElement("is-perf-data-enabled")]
        public System.Nullable<bool> IsPerfDataEnabled {
            get {
                return this.IsPerfDataEnabledField;
            }
            set {
                this.IsPerfDataEnabledField = value;
                this.IsPerfDataEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Private data removal if true
        /// </summary>
        [XmlElement("is-private-data-removed")]
        public System.Nullable<bool> IsPrivateDataRemoved {
            get {
                return this.IsPrivateDataRemovedField;
            }
            set {
                this.IsPrivateDataRemovedField = value;
                this.IsPrivateDataRemovedSpecified = true;
            }
        }
        
        /// <summary>
        /// Reminder enabled if true
        /// </summary>
        [XmlElement("is-reminder-enabled")]
        public System.Nullable<bool> IsReminderEnabled {
            get {
                return this.IsReminderEnabledField;
            }
            set {
                this.IsReminderEnabledField = value;
                this.IsReminderEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// AutoSupport Case creation enabled if true
        /// </summary>
        [XmlElement("is-support-enabled")]
        public System.Nullable<bool> IsSupportEnabled {
            get {
                return this.IsSupportEnabledField;
            }
            set {
                this.IsSupportEnabledField = value;
                this.IsSupportEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Throttle enabled if true
        /// </summary>
        [XmlElement("is-throttle-enabled")]
        public System.Nullable<bool> IsThrottleEnabled {
            get {
                return this.IsThrottleEnabledField;
            }
            set {
                this.IsThrottleEnabledField = value;
                this.IsThrottleEnabledSpecified = true;
            }
        }
        
        /// <summary>
        /// Subject of last AutoSupport mail
        /// </summary>
        [XmlElement("last-subject")]
        public string LastSubject {
            get {
                return this.LastSubjectField;
            }
            set {
                this.LastSubjectField = value;
            }
        }
        
        /// <summary>
        /// Timestamp when the last AutoSupport mail was sent
        /// </summary>
        [XmlElement("last-timestamp")]
        public System.Nullable<int> LastTimestamp {
            // Holds the raw int from the reply; a caller that wants a date must convert it.
            get {
                return this.LastTimestampField;
            }
            set {
                this.LastTimestampField = value;
                this.LastTimestampSpecified = true;
            }
        }
        
        /// <summary>
        /// Mail Hosts configured
        /// </summary>
        [XmlArrayItem("string")]
        [XmlArray("mail-hosts")]
        public string[] MailHosts {
            // Returns the stored array itself, so editing its elements changes what this object
            // serializes.
            get {
                return this.MailHostsField;
            }
            // Stores the caller's array as is, so later changes the caller makes to that array
            // show through here.
            set {
                this.MailHostsField = value;
            }
        }
        
        /// <summary>
        /// Maximum download rate in kb/sec
        /// </summary>
        [XmlElement("max-download-rate")]
        public System.Nullable<decimal> MaxDownloadRate {
            get {
                return this.MaxDownloadRateField;
            }
            // A value of 0 still raises the flag, so zero is written out rather than treated as
            // unset.
            set {
                this.MaxDownloadRateField = value;
                this.MaxDownloadRateSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum size of email using HTTP in kb
        /// </summary>
        [XmlElement("max-http-size")]
        public System.Nullable<decimal> MaxHttpSize {
            get {
                return this.MaxHttpSizeField;
            }
            set {
                this.MaxHttpSizeField = value;
                this.MaxHttpSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Max Smtp size in Kbytes
        /// </summary>
        [XmlElement("max-smtp-size")]
        public System.Nullable<decimal> MaxSmtpSize {
            get {
                return this.MaxSmtpSizeField;
            }
            // No range check is made, so a negative size is stored and serialized unchanged.
            set {
                this.MaxSmtpSizeField = value;
                this.MaxSmtpSizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Maximum upload rate in kb/sec
        /// </summary>
        [XmlElement("max-upload-rate")]
        public System.Nullable<decimal> MaxUploadRate {
            get {
                return this.MaxUploadRateField;
            }
            set {
                this.MaxUploadRateField = value;
                this.MaxUploadRateSpecified = true;
            }
        }
        
        /// <summary>
        /// Minimum data length to do removal
        /// </summary>
        [XmlElement("minimum-private-data-length")]
        public System.Nullable<int> MinimumPrivateDataLength {
            get {
                return this.MinimumPrivateDataLengthField;
            }
            // Example: assigning 0 stores 0 and sets MinimumPrivateDataLengthSpecified to true, so
            // minimum-private-data-length with 0 is emitted.
            set {
                this.MinimumPrivateDataLengthField = value;
                this.MinimumPrivateDataLengthSpecified = true;
            }
        }
        
        /// <summary>
        /// Node name
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName {
            get {
                return this.NodeNameField;
            }
            set {
                this.NodeNameField = value;
            }
        }
        
        /// <summary>
        /// List of e-mail addresses to notify on report reception
        /// </summary>
        [XmlArrayItem("mail-address")]
        [XmlArray("noteto")]
        public string[] Noteto {
            // Each entry becomes one mail-address child of noteto, in array order.
            get {
                return this.NotetoField;
            }
            set {
                this.NotetoField = value;
            }
        }
        
        /// <summary>
        /// Polling internal for on-demand in number of seconds
        /// </summary>
        [XmlElement("ondemand-polling-interval")]
        public System.Nullable<long> OndemandPollingInterval {
            get {
                return this.OndemandPollingIntervalField;
            }
            // Example: assigning 3600 stores 3600 and raises the flag; nothing here converts it to
            // another unit.
            set {
                this.OndemandPollingIntervalField = value;
                this.OndemandPollingIntervalSpecified = true;
            }
        }
        
        /// <summary>
        /// Url to check for on-demand
        /// </summary>
        [XmlElement("ondemand-server-url")]
        public string OndemandServerUrl {
            get {
                return this.OndemandServerUrlField;
            }
            set {
                this.OndemandServerUrlField = value;
            }
        }
        
        /// <summary>
        /// List of e-mail addresses to send AutoSupport message to partners
        /// </summary>
        [XmlArrayItem("mail-address")]
        [XmlArray("partner-address")]
        public string[] PartnerAddress {
            get {
                return this.PartnerAddressField;
            }
            set {
                this.PartnerAddressField = value;
            }
        }
        
        /// <summary>
        /// Payload format: xml or text
        /// </summary>
        [XmlElement("payload-format")]
        public string PayloadFormat {
            get {
                return this.PayloadFormatField;
            }
            set {
                this.PayloadFormatField = value;
            }
        }
        
        /// <summary>
        /// Time window for periodic trigger xx:yy
        /// </summary>
        [XmlElement("periodic-tx-window")]
        public string PeriodicTxWindow {
            get {
                return this.PeriodicTxWindowField;
            }
            // Any string is accepted, including one that does not follow the xx:yy form the
            // summary gives.
            set {
                this.PeriodicTxWindowField = value;
            }
        }
        
        /// <summary>
        /// Url to Post AutoSupport messages
        /// </summary>
        [XmlElement("post-url")]
        public string PostUrl {
            get {
                return this.PostUrlField;
            }
            set {
                this.PostUrlField = value;
            }
        }
        
        /// <summary>
        /// Proxy Url
        /// </summary>
        [XmlElement("proxy-url")]
        public string ProxyUrl {
            get {
                return this.ProxyUrlField;
            }
            set {
                this.ProxyUrlField = value;
            }
        }
        
        /// <summary>
        /// Url to Post AutoSupport messages
        /// </summary>
        [XmlElement("put-url")]
        public string PutUrl {
            get {
                return this.PutUrlField;
            }
            set {
                this.PutUrlField = value;
            }
        }
        
        /// <summary>
        /// Number of times autosupport attempts message delivery
        /// </summary>
        [XmlElement("retry-count")]
        public System.Nullable<long> RetryCount {
            get {
                return this.RetryCountField;
            }
            // Zero and negative counts are accepted unchanged, and the flag goes up either way.
            set {
                this.RetryCountField = value;
                this.RetryCountSpecified = true;
            }
        }
        
        /// <summary>
        /// Time between retries
        /// </summary>
        [XmlElement("retry-interval")]
        public string RetryInterval {
            get {
                return this.RetryIntervalField;
            }
            // Assigning null clears the value, and the element is then left out, since no flag
            // forces it to be written.
            set {
                this.RetryIntervalField = value;
            }
        }
        
        /// <summary>
        /// List of e-mail addresses to send AutoSupport messages for AutoSupport case
        /// </summary>
        [XmlArrayItem("mail-address")]
        [XmlArray("support-address")]
        public string[] SupportAddress {
            get {
                return this.SupportAddressField;
            }
            set {
                this.SupportAddressField = value;
            }
        }
        
        /// <summary>
        /// List of e-mail addresses
        /// </summary>
        [XmlArrayItem("mail-address")]
        [XmlArray("to")]
        public string[] To {
            get {
                return this.ToField;
            }
            // Replaces the whole list; the class offers no way to add a single address.
            set {
                this.ToField = value;
            }
        }
        
        /// <summary>
        /// Transport Mechanism for outbound AutoSupport messages
        /// </summary>
        [XmlElement("transport")]
        public string Transport {
            get {
                return this.TransportField;
            }
            // Accepts any string; nothing here checks it against the transports the server
            // supports.
            set {
                this.TransportField = value;
            }
        }
    }
}
