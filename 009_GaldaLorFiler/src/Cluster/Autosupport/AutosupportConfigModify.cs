using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
    using System = global::System;
    /// <summary>
    /// Modifies AutoSupport configuration.
	/// See the options <code>autosupport.content</code>, <code>autosupport.doit</code> and
    /// <code>test.autosupport.render-only</code> for more information.
    /// </summary>
    [Serializable()]
    [XmlRoot("autosupport-config-modify")]
    public class AutosupportConfigModify: NaApi<AutosupportConfigModifyResult> {
        
        /// <summary>
        /// Every nullable member below has a flag set by its setter, so only assigned options are
        /// sent. String and array members have no flag: null leaves them out, while an empty array
        /// still writes an empty list element.
        /// </summary>
        private System.Nullable<bool> isEnabled;
        
        private System.Nullable<bool> isLocalCollectionEnabled;
        
        /// <summary>
        /// Like the other bool options, it has three states: unassigned sends nothing, while false
        /// and true are both sent explicitly.
        /// </summary>
        private System.Nullable<bool> isNhtDataEnabled;
        
        private System.Nullable<bool> isNodeInSubject;
        
        private System.Nullable<bool> isOndemandDownloadEnabled;
        
        /// <summary>
        /// Assigning false here sends an explicit false. That differs from never touching the
        /// property, which leaves the node setting alone.
        /// </summary>
        private System.Nullable<bool> isOndemandEnabled;
        
        private System.Nullable<bool> isOndemandRemoteDiagEnabled;
        
        private System.Nullable<bool> isPerfDataEnabled;
        
        private System.Nullable<bool> isPrivateDataRemoved;
        
        private System.Nullable<bool> isReminderEnabled;
        
        /// <summary>
        /// Same three-state rule as the other bools.
        /// </summary>
        private System.Nullable<bool> isSupportEnabled;
        
        /// <summary>
        /// Only governs downloads, capped by maxDownloadRate. Uploads use maxUploadRate, which this
        /// flag does not gate.
        /// </summary>
        private System.Nullable<bool> isThrottleEnabled;
        
        /// <summary>
        /// Kilobytes per second. For example, 512 caps autosupport downloads at 512 KB each second,
        /// but only while throttling is enabled.
        /// </summary>
        private System.Nullable<decimal> maxDownloadRate;
        
        /// <summary>
        /// Megabytes, as decimal, so fractional limits such as 0.5 can be sent.
        /// </summary>
        private System.Nullable<decimal> maxHttpSize;
        
        /// <summary>
        /// Megabytes, like maxHttpSize. The two limits are independent, one for each delivery
        /// transport.
        /// </summary>
        private System.Nullable<decimal> maxSmtpSize;
        
        /// <summary>
        /// Kilobytes per second for uploads to the configured URLs. It does not apply to the
        /// transport service.
        /// </summary>
        private System.Nullable<decimal> maxUploadRate;
        
        /// <summary>
        /// Strings shorter than this length are not filtered. For example, with 4, a
        /// three-character private string stays in the AutoSupport.
        /// </summary>
        private System.Nullable<int> minimumPrivateDataLength;
        
        /// <summary>
        /// Minutes between on-demand requests. For example, 60 means one request per hour.
        /// </summary>
        private System.Nullable<long> ondemandPollingInterval;
        
        /// <summary>
        /// Zero means retry until success. Assigning 0 therefore sends that indefinite setting,
        /// while leaving RetryCount unassigned sends nothing at all.
        /// </summary>
        private System.Nullable<long> retryCount;
        
        /// <summary>
        /// Deprecated.  Please use the option autosupport.from instead.
		/// 
		/// The email address to be placed in the 'From:' field of any
		/// AutoSupport e-mails sent.
        /// </summary>
        [XmlElement("from")]
        public string From { get; set; }
        
        /// <summary>
        /// If true, enables AutoSupport.  If false, AutoSupport is disabled.
        /// </summary>
        [XmlElement("is-enabled")]
        public System.Nullable<bool> IsEnabled {
            get { return isEnabled; }
            // Assigning null after a real value keeps IsEnabledSpecified true. Clear the flag to
            // stop sending is-enabled.
            set { isEnabled = value; IsEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, include local AutoSupports in local collection.
		/// 
		/// Currently, the only local collection consumer is panic logs subsystem.
        /// </summary>
        [XmlElement("is-local-collection-enabled")]
        public System.Nullable<bool> IsLocalCollectionEnabled {
            get { return isLocalCollectionEnabled; }
            set { isLocalCollectionEnabled = value; IsLocalCollectionEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, NHT tables will be included in the ASUP.
        /// </summary>
        [XmlElement("is-nht-data-enabled")]
        public System.Nullable<bool> IsNhtDataEnabled {
            get { return isNhtDataEnabled; }
            set { isNhtDataEnabled = value; IsNhtDataEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, hostname of the node is included in autosupport subject.
        /// Hostname in subject will be helpful to identify which node in an HA
		///       pair has sent autosupport.
        /// </summary>
        [XmlElement("is-node-in-subject")]
        public System.Nullable<bool> IsNodeInSubject {
            get { return isNodeInSubject; }
            set { isNodeInSubject = value; IsNodeInSubjectSpecified = true; }
        }
        
        /// <summary>
        /// If true, enables AutoSupports from being downloaded on demand
        /// from the GaldaLor Support Site.
        /// </summary>
        [XmlElement("is-ondemand-download-enabled")]
        public System.Nullable<bool> IsOndemandDownloadEnabled {
            get { return isOndemandDownloadEnabled; }
            set { isOndemandDownloadEnabled = value; IsOndemandDownloadEnabledSpecified = true; }
        }
        
        /// <summary>
        /// Deprecated.  Please use the option autosupport.support.proxy instead.
		/// 
		/// If true, on demand AutoSupports are to be sent to GaldaLor Support Site.
        /// </summary>
        [XmlElement("is-ondemand-enabled")]
        public System.Nullable<bool> IsOndemandEnabled {
            get { return isOndemandEnabled; }
            set { isOndemandEnabled = value; IsOndemandEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, enables remote diagnostic user and delivery of
		/// remote diagnostic AutoSupport over on-demand.
        /// </summary>
        [XmlElement("is-ondemand-remote-diag-enabled")]
        public System.Nullable<bool> IsOndemandRemoteDiagEnabled {
            get { return isOndemandRemoteDiagEnabled; }
            set { isOndemandRemoteDiagEnabled = value; IsOndemandRemoteDiagEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, include workload analysis data in weekly log ASUPs.
        /// </summary>
        [XmlElement("is-perf-data-enabled")]
        public System.Nullable<bool> IsPerfDataEnabled {
            get { return isPerfDataEnabled; }
            set { isPerfDataEnabled = value; IsPerfDataEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, references to customer-specific information are removed
        /// to protect confidentiality.
        /// </summary>
        [XmlElement("is-private-data-removed")]
        public System.Nullable<bool> IsPrivateDataRemoved {
            get { return isPrivateDataRemoved; }
            set { isPrivateDataRemoved = value; IsPrivateDataRemovedSpecified = true; }
        }
        
        /// <summary>
        /// If true, periodic automatic reminders will be enabled. That
		/// way, the customer will be prompted to enable the
		/// AutoSupport system if it was left disabled.
        /// </summary>
        [XmlElement("is-reminder-enabled")]
        public System.Nullable<bool> IsReminderEnabled {
            get { return isReminderEnabled; }
            set { isReminderEnabled = value; IsReminderEnabledSpecified = true; }
        }
        
        /// <summary>
        /// Deprecated.  Please use the option autosupport.support.transport = none instead.
		/// 
		/// If true, AutoSupports are sent to GaldaLor Support Site.
        /// </summary>
        [XmlElement("is-support-enabled")]
        public System.Nullable<bool> IsSupportEnabled {
            get { return isSupportEnabled; }
            set { isSupportEnabled = value; IsSupportEnabledSpecified = true; }
        }
        
        /// <summary>
        /// If true, restricts the total bytes of autosupport downloads
		/// per second as specified by the option max-download-rate.
        /// </summary>
        [XmlElement("is-throttle-enabled")]
        public System.Nullable<bool> IsThrottleEnabled {
            get { return isThrottleEnabled; }
            // MaxDownloadRate is the limit this enables. Setting both in one request avoids
            // enabling throttling with whatever rate is already configured.
            set { isThrottleEnabled = value; IsThrottleEnabledSpecified = true; }
        }
        
        /// <summary>
        /// Deprecated. Use autosupport.mailhost instead
		/// List of mail hosts used for SMTP delivery.
        /// </summary>
        [XmlArray("mail-hosts")]
        [XmlArrayItem("string")]
        public string[] MailHosts { get; set; }
        
        /// <summary>
        /// The maximum rate with which autosupports can be downloaded,
		/// in kilobytes per second.
        /// </summary>
        [XmlElement("max-download-rate")]
        public System.Nullable<decimal> MaxDownloadRate {
            get { return maxDownloadRate; }
            // A rate of 0 is sent as given. Nothing here checks or rejects the value before it
            // goes out.
            set { maxDownloadRate = value; MaxDownloadRateSpecified = true; }
        }
        
        /// <summary>
        /// Maximum size in megabytes of AutoSupport to send via HTTP post.
        /// </summary>
        [XmlElement("max-http-size")]
        public System.Nullable<decimal> MaxHttpSize {
            get { return maxHttpSize; }
            set { maxHttpSize = value; MaxHttpSizeSpecified = true; }
        }
        
        /// <summary>
        /// Maximum size in megabytes of AutoSupport to send via SMTP.
        /// </summary>
        [XmlElement("max-smtp-size")]
        public System.Nullable<decimal> MaxSmtpSize {
            get { return maxSmtpSize; }
            set { maxSmtpSize = value; MaxSmtpSizeSpecified = true; }
        }
        
        /// <summary>
        /// The maximum rate with which autosupports can be uploaded
		/// to dest-urls,in kilobytes per second.  This setting does
		/// not affect the upload rates to the GaldaLor Transport
		/// Service.
        /// </summary>
        [XmlElement("max-upload-rate")]
        public System.Nullable<decimal> MaxUploadRate {
            get { return maxUploadRate; }
            set { maxUploadRate = value; MaxUploadRateSpecified = true; }
        }
        
        /// <summary>
        /// Specifies the minimum length below which private data strings,
        /// specified by option autosupport.local.private-data, are not filtered from AutoSupports.
        /// </summary>
        [XmlElement("minimum-private-data-length")]
        public System.Nullable<int> MinimumPrivateDataLength {
            get { return minimumPrivateDataLength; }
            // The setter accepts negatives and zero unchanged, so any range checking happens on
            // the node.
            set { minimumPrivateDataLength = value; MinimumPrivateDataLengthSpecified = true; }
        }
        
        /// <summary>
        /// Node on which AutoSupport configuration is to be modified.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { get; set; }
        
        /// <summary>
        /// Deprecated. Use autosupport.noteto instead
		/// List of email addresses that receive minimal AutoSupport
		/// notification for important messages.  Addresses in this
		/// list will not receive the entire AutoSupport notification.
        /// </summary>
        [XmlArray("noteto")]
        [XmlArrayItem("mail-address")]
        public string[] Noteto { get; set; }
        
        /// <summary>
        /// The interval in minutes between on demand AutoSupport
		/// requests.
        /// </summary>
        [XmlElement("ondemand-polling-interval")]
        public System.Nullable<long> OndemandPollingInterval {
            get { return ondemandPollingInterval; }
            // Minutes, as a long, while retry-interval is a duration string.
            set { ondemandPollingInterval = value; OndemandPollingIntervalSpecified = true; }
        }
        
        /// <summary>
        /// The URL at which the ondemand server is available.
        /// </summary>
        [XmlElement("ondemand-server-url")]
        public string OndemandServerUrl { get; set; }
        
        /// <summary>
        /// Deprecated. Use autosupport.partner.to instead
		/// List of email addresses to which minimal AutoSupport
		/// notifications should be sent.
        /// </summary>
        [XmlArray("partner-address")]
        [XmlArrayItem("mail-address")]
        public string[] PartnerAddress { get; set; }
        
        /// <summary>
        /// Format of the AutoSupport payload.
        /// 
		/// The valid values for 'format' are :
		///                                    xml = xml payloads are sent via email. This is the default.
		///                                    ltext = conventional text payloads are sent via email.
		/// </summary>
        [XmlElement("payload-format")]
        public string PayloadFormat { get; set; }
        
        /// <summary>
        /// A window that specifies when an AutoSupport to be sent out.
		/// The valid values for the window are :  [mon|tue|wed|thu|fri|sat|sun]+hh:mm
		/// 
		/// If no window is specified the periodic AutoSupport will be sent at midnight every day.
        /// </summary>
        [XmlElement("periodic-tx-window")]
        public string PeriodicTxWindow { get; set; }
        
        /// <summary>
        /// Deprecated.  Please use the option autosupport.support.url instead.
		/// 
		/// The URL to post autosupports to.
        /// </summary>
        [XmlElement("post-url")]
        public string PostUrl { get; set; }
        
        /// <summary>
        /// Deprecated.  Please use the option autosupport.http.proxy instead.
		/// 
		/// URL of the proxy server an external user agent
		/// can use to connect to the host where the web service
		/// is running.
        /// </summary>
        [XmlElement("proxy-url")]
        public string ProxyUrl { get; set; }
        
        /// <summary>
        ///  
        ///  Deprecated.  Please use the option autosupport.support.proxy instead.
		/// 
		///  The URL of the Transport Proxy Service.
        /// 
        /// </summary>
        [XmlElement("put-url")]
        public string PutUrl { get; set; }
        
        /// <summary>
        /// The maximum number of attempts that the AutoSupport subsystem
		/// should make to send an AutoSupport.  Setting this value to zero
		/// (0) causes the AutoSupport subsystem to attempt to send your
		/// AutoSupport indefinitely until successful.
		/// 
		/// The default value is 0.
        /// </summary>
        [XmlElement("retry-count")]
        public System.Nullable<long> RetryCount {
            // Works with RetryInterval. For example, 3 attempts spaced by '1h2m3s', which is 3723
            // s, leave two gaps totalling 7446 s, or 2 h 4 min 6 s.
            get { return retryCount; }
            set { retryCount = value; RetryCountSpecified = true; }
        }
        
        /// <summary>
        /// The time that should elapse between retries if an attempt to send an AutoSupport
		/// fails.  The value is a string like '1h2m3s' for 1 hour, 2 minutes and 3 seconds between retries.
        /// </summary>
        [XmlElement("retry-interval")]
        public string RetryInterval { get; set; }
        
        /// <summary>
        /// Deprecated. Use autosupport.support.address instead
		/// List of email addresses to which a full AutoSupport is sent.
        /// </summary>
        [XmlArray("support-address")]
        [XmlArrayItem("mail-address")]
        public string[] SupportAddress { get; set; }
        
        /// <summary>
        /// Deprecated. Use autosupport.to instead
		/// List of users to whom to send a full AutoSupport.
        /// </summary>
        [XmlArray("to")]
        [XmlArrayItem("mail-address")]
        public string[] To { get; set; }
        
        /// <summary>
        /// Deprecated. please use option autosupport.transport instead.
		/// The delivery method via which an AutoSupport should be sent:
		/// "http" or "smtp".
        /// </summary>
        [XmlElement("transport")]
        public string Transport { get; set; }
        
        /// <summary>
        /// Indicates whether element IsEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsLocalCollectionEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsLocalCollectionEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsNhtDataEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsNhtDataEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsNodeInSubject is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsNodeInSubjectSpecified;
        
        /// <summary>
        /// Indicates whether element IsOndemandDownloadEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsOndemandDownloadEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsOndemandEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsOndemandEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsOndemandRemoteDiagEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsOndemandRemoteDiagEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsPerfDataEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsPerfDataEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsPrivateDataRemoved is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsPrivateDataRemovedSpecified;
        
        /// <summary>
        /// Indicates whether element IsReminderEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsReminderEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsSupportEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsSupportEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element IsThrottleEnabled is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool IsThrottleEnabledSpecified;
        
        /// <summary>
        /// Indicates whether element MaxDownloadRate is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MaxDownloadRateSpecified;
        
        /// <summary>
        /// Indicates whether element MaxHttpSize is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MaxHttpSizeSpecified;
        
        /// <summary>
        /// Indicates whether element MaxSmtpSize is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MaxSmtpSizeSpecified;
        
        /// <summary>
        /// Indicates whether element MaxUploadRate is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MaxUploadRateSpecified;
        
        /// <summary>
        /// Indicates whether element MinimumPrivateDataLength is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool MinimumPrivateDataLengthSpecified;
        
        /// <summary>
        /// Indicates whether element OndemandPollingInterval is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool OndemandPollingIntervalSpecified;
        
        /// <summary>
        /// Indicates whether element RetryCount is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool RetryCountSpecified;
        
    }
    
    /// <summary>
    /// Element of <see cref="GaldaLor.Filer.Cluster.Autosupport.AutosupportConfigModify"/> The result of executing the action.
    /// </summary>
    [XmlRoot("results")]
    public class AutosupportConfigModifyResult: ApiResult {
    }
}
