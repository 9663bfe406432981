namespace GaldaLor.Filer.Vserver.Sis
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using global::System;
    using GaldaLor.Filer.Vserver.Sis;

    /// <summary>
    /// Set a variety of deduplication configurations on the specified volume or path. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: sis-set-config</summary>
    [XmlRoot("sis-set-config")]
    public partial class SisSetConfig : NaApi<SisSetConfigResult>
    {
        private string CompressionTypeField;
        private bool? EnableCompressionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableCompressionSpecified;
        private bool? EnableIddField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableIddSpecified;
        private bool? EnableInlineCompressionField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool EnableInlineCompressionSpecified;
        private string PathField;
        private string PolicyNameField;
        private Decimal? QuickCheckFsizeField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool QuickCheckFsizeSpecified;
        private string ScheduleField;
        
        /// <summary>
        /// Specifies what background compression algorithm is to be used for compressing data. Deduplication and compression 
        /// must be enabled for the specified volume or path. If 'enable-compression' option is set to 'true' while setting this 
        /// option then value for this option cannot be null or an empty string. <p> Attributes: required-for-create, 
        /// non-modifiable</summary>
        [XmlElement("compression-type")]
        public string CompressionType
        {
            get
            {
                return CompressionTypeField;
            }
            set
            {
                // A null CompressionType omits the element. When EnableCompression is sent as true
                // at the same time, the server rejects a null or empty value here.
                CompressionTypeField = value;
            }
        }
        
        /// <summary>
        /// Enables or disables compression on the volume and starts a background process to compress existing data. The default 
        /// value for this option is false. <p> Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("enable-compression")]
        public bool? EnableCompression
        {
            get
            {
                return EnableCompressionField;
            }
            set
            {
                EnableCompressionField = value;
                // Assigning false still sends enable-compression. Leaving the property unassigned
                // leaves the element out of the request.
                EnableCompressionSpecified = true;
            }
        }
        
        /// <summary>
        /// Enables or disables IDD on a volume. The default value for this option is false. 
        /// <p> Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("enable-idd")]
        public bool? EnableIdd
        {
            get
            {
                return EnableIddField;
            }
            set
            {
                EnableIddField = value;
                // Assigning this property marks enable-idd for output. An unassigned property
                // keeps the server default of false.
                EnableIddSpecified = true;
            }
        }
        
        /// <summary>
        /// Sets the value for inline compression, overriding the value set for compression. If 'enable-compression' option is 
        /// set to 'false' then enabling this option will return error. The default value for this option is false. 
        /// <p> Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("enable-inline-compression")]
        public bool? EnableInlineCompression
        {
            get
            {
                return EnableInlineCompressionField;
            }
            set
            {
                EnableInlineCompressionField = value;
                // Assign true only together with EnableCompression set to true, or the server
                // returns an error.
                EnableInlineCompressionSpecified = true;
            }
        }
        
        /// <summary>
        /// Path to a file or volume. Path name cannot be null or empty string, otherwise an error is returned. Path names 
        /// beginning with /vol/, but not /vol/vol0, must have a directory component of a volume name. 
        /// <p> Attributes: required-for-create</summary>
        [XmlElement("path")]
        public string Path
        {
            get
            {
                return PathField;
            }
            set
            {
                // Path is not validated here. A null value omits it, and the server returns an
                // error for a null or empty path.
                PathField = value;
            }
        }
        
        /// <summary>
        /// Specifies whether to use the system policy or a policy that is different from system but is defined on the admin Vserver. 
        /// If the policy is defined on the admin Vserver then specify the Vserver administrator name in the path. 
        /// E.g., admin_SVM:policy_name <p> Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("policy-name")]
        public string PolicyName
        {
            get
            {
                return PolicyNameField;
            }
            set
            {
                PolicyNameField = value;
            }
        }
        
        /// <summary>
        /// Controls the deduplication behavior during 'sis start -s' command. If the file size is less than the quick-check-fsize 
        /// size, full file check is used to find duplicate blocks else quick check will be used to find the matching file block. 
        /// <p> Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("quick-check-fsize")]
        public Decimal? QuickCheckFsize
        {
            get
            {
                // Files smaller than this size get the full file check, and others get the quick
                // check. For example, with 1000, a file of size 999 gets the full check and a file
                // of size 1000 gets the quick check.
                return QuickCheckFsizeField;
            }
            set
            {
                QuickCheckFsizeField = value;
                // QuickCheckFsize is a Decimal, unlike the long fields elsewhere. Assigning it
                // sets the flag, so it is written even when the value is null.
                QuickCheckFsizeSpecified = true;
            }
        }
        
        /// <summary>
        /// Configures a time of the day or list of times of the day when automated deduplication will be kicked off. When a 
        /// scheduled time of day occurs, if there is not a deduplication operation already in queue for that volume, one will be 
        /// added to the queue. If there is already a deduplication operation in the queue, the second will be ignored with a 
        /// warning in the logs to indicate that the job was skipped. A cron-like format is used to specify the schedule for 
        /// automation. Please refer sis(1) Deduplication Commands man page for complete description of the supported schedule 
        /// formats. The special values auto, always or manual will be used to configure a system determined time of day, at 
        /// midnight or only manual operation. A value of '-' means the schedule is cleared for that job and it will not be 
        /// scheduled automatically. A scheduled job will not run if the volume is busy performing some other maintenance operation. 
        /// <p> Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("schedule")]
        public string Schedule
        {
            get
            {
                return ScheduleField;
            }
            set
            {
                // The schedule text is parsed only by the server. A '-' clears the schedule, while
                // a null here omits the element altogether.
                ScheduleField = value;
            }
        }
    }
}
