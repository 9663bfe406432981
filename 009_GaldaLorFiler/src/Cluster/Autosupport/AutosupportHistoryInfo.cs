using System;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.Autosupport {
    using System = global::System;
    /// <summary>
    /// Information on the transmission of each autosupport.
    /// </summary>
    [Serializable()]
    [XmlRoot("autosupport-history-info")]
    public class AutosupportHistoryInfo: NaSerializable {
        /// <summary>
        /// Held as long while the timestamps below are int, so a large attempt count does not limit
        /// the timestamp fields or the reverse.
        /// </summary>
        private System.Nullable<long> attemptCount;
        
        /// <summary>
        /// Seconds since the Unix epoch as an int. The largest readable value is 2,147,483,647, and
        /// a larger number in the response makes deserialization fail.
        /// </summary>
        private System.Nullable<int> generationTimestamp;
        
        private System.Nullable<int> lastModificationTimestamp;
        
        /// <summary>
        /// Only meaningful for uploads, so expect null for other operations rather than 0.
        /// </summary>
        private System.Nullable<int> percentComplete;
        
        /// <summary>
        /// Decimal, so an integral sequence number of any length in the response parses without
        /// overflow. For example, "123456" becomes 123456m.
        /// </summary>
        private System.Nullable<decimal> seqNum;
        
        /// <summary>
        /// Size, DecompressedSize, UploadRate and TimeRemaining are plain values with no flag, so
        /// they read as 0 when their element is absent. TotalTime instead stays null, which is what
        /// unsent autosupports produce.
        /// </summary>
        private System.Nullable<decimal> totalTime;
        
        /// <summary>
        /// The number of times this autosupport has been attempted so far.
        /// </summary>
        [XmlElement("attempt-count")]
        public System.Nullable<long> AttemptCount {
            get { return attemptCount; }
            // Like every nullable setter here, assigning a value also sets the matching Specified
            // flag, and assigning null does not clear it.
            set { attemptCount = value; AttemptCountSpecified = true; }
        }
        
        /// <summary>
        /// Decompressed size of autosupport in bytes
        /// </summary>
        [XmlElement("decompressed-size")]
        public decimal DecompressedSize { get; set; }
        
        /// <summary>
        /// The destination to which the autosupport is being/has been
		/// sent.
        /// </summary>
        [XmlElement("destination")]
        public string Destination { get; set; }
        
        /// <summary>
        /// Timestamp indicating the time at which this
		/// autosupport was generated.  Specified in seconds since
		/// the Unix epoch.
        /// </summary>
        [XmlElement("generation-timestamp")]
        public System.Nullable<int> GenerationTimestamp {
            get { return generationTimestamp; }
            // Pair with LastModificationTimestamp to get the age of an autosupport. For example,
            // generated at 1,000,000,000 and modified at 1,000,000,600 means 600 seconds, or ten
            // minutes, between them.
            set { generationTimestamp = value; GenerationTimestampSpecified = true; }
        }
        
        /// <summary>
        /// Timestamp indicating the last time this autosupport
		/// was modified.  Not populated if the autosupport is
		/// complete.  Specified in seconds since the Unix epoch.
        /// </summary>
        [XmlElement("last-modification-timestamp")]
        public System.Nullable<int> LastModificationTimestamp {
            // Null is normal for a completed autosupport. Do not read it as a missing update.
            get { return lastModificationTimestamp; }
            set { lastModificationTimestamp = value; LastModificationTimestampSpecified = true; }
        }
        
        /// <summary>
        /// Node on which this autosupport is located.
        /// </summary>
        [XmlElement("node-name")]
        public string NodeName { get; set; }
        
        /// <summary>
        /// The percentage of the autosupport upload that has
		/// been completed.  Not valid for other operations
		/// besides upload.
        /// </summary>
        [XmlElement("percent-complete")]
        public System.Nullable<int> PercentComplete {
            get { return percentComplete; }
            set { percentComplete = value; PercentCompleteSpecified = true; }
        }
        
        /// <summary>
        /// The sequence number of this autosupport.
        /// </summary>
        [XmlElement("seq-num")]
        public System.Nullable<decimal> SeqNum {
            get { return seqNum; }
            // When the element is read, XmlSerializer also sets SeqNumSpecified, so the flag and
            // HasValue agree after deserialization.
            set { seqNum = value; SeqNumSpecified = true; }
        }
        
        
        /// <summary>
        /// Size of the autosupport in bytes
        /// </summary>
        [XmlElement("size")]
        public decimal Size { get; set; }
        
        
        /// <summary>
        /// The transmission status of this autosupport.
        /// 
		/// Possible values:
		///     "in_progress"
		///     "sent_successful"
		///     "sent_retry"
		///     "collection_failed"
		///     "collection_in_progress"
		///     "failed"
		///     "ignore"
        /// </summary>
        [XmlElement("status")]
        public string Status { get; set; }
        
        /// <summary>
        /// The subject line of the autosupport.
        /// </summary>
        [XmlElement("subject")]
        public string Subject { get; set; }
        
        /// <summary>
        /// The amount of time remaining between attempts to send
		/// the autosupport.
        /// </summary>
        [XmlElement("time-remaining")]
        public long TimeRemaining { get; set; }
        
        /// <summary>
        /// The total amount of time it took to send/receive this
		/// autosupport.  Available in autosupport-get-iter only,
		/// and only for autosupports that have been sent (status of
		/// 'sent_successful' or 'sent_retry').
        /// </summary>
        [XmlElement("total-time")]
        public System.Nullable<decimal> TotalTime {
            // UploadRate is bytes transferred over transmission time. For example, 1,048,576 bytes
            // with a total time of 4 gives an upload rate of 262,144 per the same time unit.
            get { return totalTime; }
            set { totalTime = value; TotalTimeSpecified = true; }
        }
        
        
        /// <summary>
        /// What triggered this autosupport to be sent.
        /// </summary>
        [XmlElement("trigger")]
        public string Trigger { get; set; }
        
        /// <summary>
        /// The total bytes transferred divided by the total
		/// transmission time used for tranferring the AutoSupport.
        /// </summary>
        [XmlElement("upload-rate")]
        public decimal UploadRate { get; set; }
        
        
        /// <summary>
        /// The destination of the autosupport if it is being sent
		/// via HTTP(S).  Only relevant for autosupport-get-iter.
        /// </summary>
        [XmlElement("uri")]
        public string Uri { get; set; }
        
        /// <summary>
        /// Indicates whether element AttemptCount is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool AttemptCountSpecified;
        
        /// <summary>
        /// Indicates whether element GenerationTimestamp is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool GenerationTimestampSpecified;
        
        /// <summary>
        /// Indicates whether element LastModificationTimestamp is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool LastModificationTimestampSpecified;
        
        /// <summary>
        /// Indicates whether element PercentComplete is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool PercentCompleteSpecified;
        
        /// <summary>
        /// Indicates whether element SeqNum is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool SeqNumSpecified;
        
        /// <summary>
        /// Indicates whether element TotalTime is specified; used for XML serialization.
        /// </summary>
        [XmlIgnore()]
        public bool TotalTimeSpecified;
        
    }
}
