namespace GaldaLor.Filer.Vserver.Quota
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Quota;
    
    /// <summary>
    /// Obtains the status of quota on the specified volume on the admin Vserver. 
    /// <p> Implements WSDL: 8.3P1.filer/vserver.summary creation version of: quota-status</summary>
    [XmlRoot("results")]
    public partial class QuotaStatusResult : ApiResult
    {
        private long? PercentCompleteField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool PercentCompleteSpecified;
        private string QuotaErrorsField;
        private string ReasonField;
        private string StatusField;
        private string SubstatusField;
        
        /// <summary>
        /// Percentage of files scanned. Use this to estimate the time till the operation completes. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("percent-complete")]
        public long? PercentComplete
        {
            get
            {
                // A value of 40, for example, means 40 percent of files have been scanned. A null
                // value means the response gave no percentage, which is different from 0.
                return PercentCompleteField;
            }
            set
            {
                PercentCompleteField = value;
                // Assigning the property marks percent-complete as present, even when the value is
                // null.
                PercentCompleteSpecified = true;
            }
        }

        /// <summary>
        /// Errors detected in the quota rules. This is valid only after you have used the quota off command to turn off the 
        /// quota state on a FlexVol. However, it provides useful information even when the quota state is on. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("quota-errors")]
        public string QuotaErrors
        {
            get
            {
                // QuotaErrors is free text and is null when the response has no quota-errors
                // element.
                return QuotaErrorsField;
            }
            set
            {
                QuotaErrorsField = value;
            }
        }
        
        /// <summary>
        /// The element specifies in which of the steps that is involved in initializing quota state at the time the volume was 
        /// mounted (computing quota or reading quota) or re-initializing quota (resizing quota),  that Data ONTAP encountered an 
        /// error. <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("reason")]
        public string Reason
        {
            get
            {
                // Reason names the step that hit an error, so it is expected only when
                // initialization or resizing failed.
                return ReasonField;
            }
            set
            {
                ReasonField = value;
            }
        }

        /// <summary>
        /// Status of quota on the flexible volume when quota is enabled on the admin Vserver. This element has the following 
        /// possible values: on, Indicates that quota is on and that disk space statistics are being logged. 
        /// off, Indicates that quota is off and that no disk space statistics are being logged. initializing, Indicates that 
        /// quota is initializing. Any quota state after initialization is complete can also apply to quota initialized. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("status")]
        public string Status
        {
            get
            {
                // Compare Status against the plain words on, off or initializing. The finer phase
                // is reported in Substatus.
                return StatusField;
            }
            set
            {
                StatusField = value;
            }
        }

        /// <summary>
        /// The sub-status of quota as reported by the system. This element has the following possible values: active, Indicates 
        /// that the quota is up and running. This means quota state is on. initializing:computing quota, Indicates that quota is 
        /// initializing. This is a temporary quota state and will change soon. Wait for sometime and check the quota status 
        /// again to see a complete picture. initializing:reading quota, Data ONTAP has read the quota from the volume and is 
        /// initializing itself. quota disabled, Indicates that quota is turned off and that no disk space statistics are being 
        /// logged. initializing:resizing quota, Indicates that quota is being resized. Wait for sometime and check the quota 
        /// status again to see a complete picture. <p>Attributes: non-creatable, non-modifiable</summary>
        [XmlElement("substatus")]
        public string Substatus
        {
            get
            {
                // Several Substatus values share the prefix "initializing:", so match the whole
                // string. Matching only the first word cannot tell computing, reading and resizing
                // apart.
                return SubstatusField;
            }
            set
            {
                SubstatusField = value;
            }
        }
    }
}
