namespace GaldaLor.Filer.Vserver.Lun {
    using System = global::System;
    using System;
    
    /// <summary>
    /// Returns the I/O statistics starting from time zero since the LUN was
    ///  created. Each LUN has the following active counts:
    /// 
    ///  - Bytes Read
    ///  - Bytes Written
    ///  - Read Operations
    ///  - Write Operations
    ///  - Other Operations
    ///  - Quiesce Operations
    ///  - Start Active Operations
    /// 
    ///  In addition to the active counts, each LUN keeps track of the following
    ///  statistics:
    /// 
    ///  - Create Time
    ///  - SCSI Errors
    ///  - Per Initiator Reads
    ///  - Per Initiator Writes
    ///  - Per Initiator Others
    ///  - Per Initiator Errors
    ///  - SCSI Reset Operations
    ///  - Unplanned Offlines
    ///  - Partial Reservation Invalidations
    ///  - Block Allocation Error - GaldaLor Internal only
    ///  - Busy Status - GaldaLor Internal only
    /// 
    ///  Bytes Read from a LUN always represents real user data, and does not reflect
    ///  data read as a result of writing larger blocks to the LUN due to partial
    ///  block writes. Similarly, bytes written should always reflect real user data.
    ///  If a small amount of data is written to a LUN, re-writing the original large
    ///  block, this can result in counters showing that 512 or 1024 bytes of data
    ///  was written to the LUN, whereas the original large block size was 4096 or
    ///  possibly 65535 bytes.
    /// 
    ///  Read Operations and Write Operations are directly visible in the SNIA
    ///  statistics for the LUN. Other Operations represents commands that are counted
    ///  and are not read or write operations. An example of an Other Operation is an
    ///  unexpected SCSI reserve command.
    /// 
    ///  Quiesce Operations counts the number of operations returning a SCSI Busy Status
    ///  because the LUN is quiescing, but the quiesce operation has not yet finished.
    ///  Offlining a LUN reports quiescing status, while a LUN that is set to administratively
    ///  offline reports that the LUN is currently offline. Likewise, a snap restore
    ///  operation puts the LUN in quiesce status until the restore is complete.
    /// 
    ///  Start-Active Operations counts the number of times that this I/O has gone through.
    ///  The operation has been approved for execution by the LUN's periodic task. Start
    ///  and Finish operations are counted separately. The difference between Start-Active
    ///  and Finish Operations is an indication of how much parallelism is being realized
    ///  with a LUN. Most users will have multiple initiators accessing the LUN in
    ///  parallel, or at least have a deep queue of asynchronous I/Os waiting to be
    ///  serviced by the LUN. The Start-Active Operations counter can be used as a quick
    ///  way to measure the work that the LUN is performing. Note that the Start-Active
    ///  counters can be deceiving: if a LUN is quiescing, operations are counted before
    ///  determining that they cannot be completed--and they are recorded before knowing if
    ///  the operation was successful.
    /// 
    ///  LUN start (stop) completions do not correspond directly to the serial update
    ///  timestamps recorded in the volume containing the LUN. Since the volume can
    ///  contain up to sixteen of these LUNs, LUN level start (stop) requests don't directly
    ///  equate to start (stop) operations at the volume level. However, the sum of the
    ///  LUN start (stop) completion counts should equal the volume's total update serial
    ///  timestamp. Similarly, the volume level overhead can be appointed amount among the
    ///  LUNs by examining each LUN's reads and writes as appropriate.
    /// </summary>
    [global::System.Xml.Serialization.XmlRoot("lun-stats-get-iter")]
    public partial class LunStatsGetIter : GaldaLor.NaApi<LunStatsGetIterResult> {
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxRecordsSpecified;
        
        /// <summary>
        /// DesiredAttributes and Query share the LunStatsInfo type. Fill a field in Query to filter
        /// on it, and set one in DesiredAttributes to get that field back.
        /// </summary>
        private LunStatsInfo DesiredAttributesField;
        
        /// <summary>
        /// Results come in pages. With the default of 20 and 45 matching LUNs, three calls return
        /// 20, 20 and 5 records.
        /// </summary>
        private System.Nullable<long> MaxRecordsField;
        
        private LunStatsInfo QueryField;
        
        /// <summary>
        /// To continue, copy NextTag from the previous LunStatsGetIterResult into this property. A
        /// null Tag collects again from LUN creation.
        /// </summary>
        private string TagField;
        
        /// <summary>
        /// The LUN object with fields to return.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("desired-attributes")]
        public LunStatsInfo DesiredAttributes {
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The maximum number of records to return in this call. Default: 20
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("max-records")]
        public System.Nullable<long> MaxRecords {
            get {
                return this.MaxRecordsField;
            }
            set {
                this.MaxRecordsField = value;
                // Any assignment sets MaxRecordsSpecified, including null. XmlSerializer checks
                // that flag before writing max-records, and nothing here clears it.
                this.MaxRecordsSpecified = true;
            }
        }
        
        /// <summary>
        /// The LUN object with matching fields.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("query")]
        public LunStatsInfo Query {
            // A null Query sends no query element, so the request carries no filter.
            get {
                return this.QueryField;
            }
            set {
                this.QueryField = value;
            }
        }
        
        /// <summary>
        /// Tag from a previous call. The operation will resume gathering the specified stats with the data collected since the call with the tag was made.
        ///  Not specifying the tag will collect all stats from LUN creation. The tag partially determines the data
        ///  collection period, and subsequent calls with identical tags do not necessarily have identical data because
        ///  the timestamps are not identical.
        /// </summary>
        [global::System.Xml.Serialization.XmlElement("tag")]
        public string Tag {
            get {
                return this.TagField;
            }
            set {
                // Two calls with the same tag can return different counts, because the collection
                // period also depends on when each call runs.
                this.TagField = value;
            }
        }
    }
}
