namespace GaldaLor.Filer.Cluster.ClusterImage {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    /// <summary>
    /// Stores the details of the latest transaction for the individual update engine(component)
    ///
    /// &lt;p&gt;
    /// Attributes: non-creatable, non-modifiable
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("cluster-update-transaction-log-info")]
    public partial class ClusterUpdateTransactionLogInfo : GaldaLor.NaSerializable {
        private string ComponentIdField;
        private string DetailedTransactionStatusField;
        private int StartDateTimeField;
        private global::System.Nullable<decimal> TransactionIdField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TransactionIdSpecified;
        private string TransactionNameField;
        private string TransactionPhaseField;
        private string TransactionStatusField;
        /// <summary>
        /// Identifier for an update approach. A component orchestrates the steps of the transaction.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("component-id")]
        public string ComponentId {
            // Per the summary, each record holds only the latest transaction of one component.
            // Earlier transactions for that component are not kept in this record.
            get {
                return this.ComponentIdField;
            }
            set {
                this.ComponentIdField = value;
            }
        }
        
        /// <summary>
        /// Intermediate status
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("detailed-transaction-status")]
        public string DetailedTransactionStatus {
            // Free text with no listed values. TransactionStatus carries the coded result.
            get {
                return this.DetailedTransactionStatusField;
            }
            set {
                this.DetailedTransactionStatusField = value;
            }
        }
        
        /// <summary>
        /// Transaction start time in number of seconds since the POSIX
        /// Epoch time, which is 1970-01-01 00:00:00.
        /// For example, Thursday, April 25, 2013 3:29:19 PM is represented as 1366897759
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("start-date-time")]
        public int StartDateTime {
            // Signed 32-bit seconds, so the largest value, 2147483647, lies about 68 years past
            // the epoch. As a plain int, an absent element reads as 0, which is the epoch itself.
            get {
                return this.StartDateTimeField;
            }
            set {
                this.StartDateTimeField = value;
            }
        }
        
        /// <summary>
        /// Unique identifier of a transaction.
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("transaction-id")]
        public System.Nullable<decimal> TransactionId {
            // Decimal holds any unsigned 64-bit identifier. Assigning the value sets
            // TransactionIdSpecified.
            get {
                return this.TransactionIdField;
            }
            set {
                this.TransactionIdField = value;
                TransactionIdSpecified = true;
            }
        }
        
        /// <summary>
        /// Transaction name
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "download" - Download update,
        /// &lt;li&gt; "validate" - Validate update eligibility,
        /// &lt;li&gt; "update" - Update a node,
        /// &lt;li&gt; "abort" - Abort transaction
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("transaction-name")]
        public string TransactionName {
            // The TransactionPhase values start with this name. For example, "download" pairs with
            // download_not_started, download_started, download_finished and download_failed.
            get {
                return this.TransactionNameField;
            }
            set {
                this.TransactionNameField = value;
            }
        }
        
        /// <summary>
        /// Transaction phase
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "abort_failed" - The transaction abort failed,
        /// &lt;li&gt; "abort_finished" - The transaction abort has been completed,
        /// &lt;li&gt; "abort_started" - The transaction abort initiated,
        /// &lt;li&gt; "download_failed" - The transaction used to download the update package has failed,
        /// &lt;li&gt; "download_finished" - The transaction used to download the update package has completed,
        /// &lt;li&gt; "download_not_started" - The transaction to download the update package has not started,
        /// &lt;li&gt; "download_started" - The transaction to download the update package has started,
        /// &lt;li&gt; "validate_failed" - The cluster eligibility for update validation failed,
        /// &lt;li&gt; "validate_finished" - The cluster update eligibility validation has completed,
        /// &lt;li&gt; "validate_not_started" - The cluster update eligibility validation has not started,
        /// &lt;li&gt; "validate_started" - The cluster update eligibility validation has started,
        /// &lt;li&gt; "update_failed" - The update transaction failed,
        /// &lt;li&gt; "update_finished" - The update transaction has completed,
        /// &lt;li&gt; "update_not_started" - The update transaction has not started,
        /// &lt;li&gt; "update_started" - The update transaction has started
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("transaction-phase")]
        public string TransactionPhase {
            // Read each value as name plus state: "update_started" is the update transaction in
            // its started state. "abort" has no not_started phase, only started, finished and
            // failed.
            get {
                return this.TransactionPhaseField;
            }
            set {
                this.TransactionPhaseField = value;
            }
        }
        
        /// <summary>
        /// Current status of the transaction
        ///
        /// &lt;p&gt;
        /// Attributes: non-creatable, non-modifiable
        ///
        /// Possible values:
        /// &lt;ul&gt;
        /// &lt;li&gt; "component_not_found" - STATUS_COMPONENT_NOT_FOUND,
        /// &lt;li&gt; "error" - STATUS_ERROR,
        /// &lt;li&gt; "file_not_found" - STATUS_FILE_NOT_FOUND,
        /// &lt;li&gt; "in_progress" - STATUS_IN_PROGRESS,
        /// &lt;li&gt; "ineligible" - STATUS_INELIGIBLE,
        /// &lt;li&gt; "init_failure" - STATUS_INIT_FAILURE,
        /// &lt;li&gt; "insufficient_space" - STATUS_INSUFFICIENT_SPACE,
        /// &lt;li&gt; "internal_error" - STATUS_INTERNAL_ERROR,
        /// &lt;li&gt; "invalid_checksum" - STATUS_INVALID_CHECKSUM,
        /// &lt;li&gt; "invalid_checksum_type" - STATUS_INVALID_CHECKSUM_TYPE,
        /// &lt;li&gt; "invalid_package" - STATUS_INVALID_PACKAGE,
        /// &lt;li&gt; "success" - STATUS_SUCCESS,
        /// &lt;li&gt; "uninitialized" - STATUS_UNINITIALIZED,
        /// &lt;li&gt; "user_intervention_required" - STATUS_USER_INTERVENTION_REQUIRED,
        /// &lt;li&gt; "write_failure" - STATUS_WRITE_FAILURE
        /// &lt;/ul&gt;
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("transaction-status")]
        public string TransactionStatus {
            // Only "success" reports a successful outcome, and "in_progress" reports a running
            // one. The other values name specific errors or states, so compare exact strings.
            get {
                return this.TransactionStatusField;
            }
            set {
                this.TransactionStatusField = value;
            }
        }
    }
}
