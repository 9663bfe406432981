namespace GaldaLor.Filer.Vserver.Snapmirror
{
    using GaldaLor;
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor.Filer.Vserver.Snapmirror;

    /// <summary>
    /// Modify the attributes of a bidirectional SnapMirror relationship. <p> Implements WSDL:
    /// 8.3P1.filer/vserver.summary creation version of: snapmirror-modify</summary>
    [XmlRoot("snapmirror-modify")]
    public partial class SnapmirrorModify : NaApi<SnapmirrorModifyResult>
    {
        private string DestinationClusterField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string PolicyField;
        private string ScheduleField;
        private string SourceClusterField;
        private string SourceLocationField;
        private string SourceVolumeField;
        private string SourceVserverField;
        private string TriesField;
        private string VserverField;
        
        /// <summary>
        /// The name of the destination cluster of the SnapMirror relationship.
        ///  <p>Attributes: required-for-create, modifiable</summary>
        [XmlElement("destination-cluster")]
        public string DestinationCluster
        {
            get
            {
                // None of the string properties in this request has a Specified flag. A null value
                // omits its element, and nothing here checks that the required-for-create fields
                // are set before sending.
                return DestinationClusterField;
            }
            set
            {
                DestinationClusterField = value;
            }
        }
        
        /// <summary>
        /// The path on the destination side of the SnapMirror relationship. For relationships on a volume basis, this is the 
        /// junction path of the destination flexible volume (e.g.: /user/data1_mirror. For relationships on a qtree basis, 
        /// this is the volume name and qtree id of the destination qtree (e.g.: dstvolname/customers_mirror1). 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            get
            {
                // The volume and qtree forms of this path differ. The string is sent unchanged, so
                // the caller must supply the form that matches the relationship.
                return DestinationLocationField;
            }
            set
            {
                DestinationLocationField = value;
            }
        }
        
        /// <summary>
        /// The name of the destination flexible volume on the destination side of the SnapMirror relationship. 
        /// <p>Attributes: required-for-create, non-modifiable</summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume
        {
            get
            {
                // DestinationVolume is required-for-create but has no client-side check. Leaving
                // it null sends a request without it.
                return DestinationVolumeField;
            }
            set
            {
                DestinationVolumeField = value;
            }
        }
        
        /// <summary>
        /// Vserver name of the destination side of SnapMirror relationship. <p>Attributes: required-for-create, modifiable
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver
        {
            get
            {
                return DestinationVserverField;
            }
            set
            {
                DestinationVserverField = value;
            }
        }
        
        /// <summary>
        /// The limit in KB/s at which data is transferred to or from the multiple destinations of a SnapMirror relationship. A 
        /// value of '0' indicates that transfer speed is unlimited. A value of '-1' indicates to use the existing throttle 
        /// option from snapmirror.conf. <p>Attributes: optional-for-create, modifiable</summary>
        [XmlElement("max-transfer-rate")]
        public long? MaxTransferRate
        {
            get
            {
                // Leaving MaxTransferRate unassigned is not the same as assigning 0 (unlimited) or
                // -1. For example, assigning 500 writes a 500 KB/s limit.
                return MaxTransferRateField;
            }
            set
            {
                MaxTransferRateField = value;
                // Any assignment marks max-transfer-rate for output, so reassigning null later
                // does not remove the element.
                MaxTransferRateSpecified = true;
            }
        }
        
        /// <summary>
        /// The name of the policy for the Snapmirror relationship. <p>Attributes: optional-for-create, modifiable</summary>
        [XmlElement("policy")]
        public string Policy
        {
            get
            {
                return PolicyField;
            }
            set
            {
                PolicyField = value;
            }
        }
        
        /// <summary>
        /// The name of the schedule used for updating the SnapMirror relationship. This schedule is maintained by the SnapMirror 
        /// scheduler, and is run under the identity of snapmirror.conf. This option is valid for relationships managed by snapmirror.conf 
        /// only. <p>Attributes: optional-for-create, modifiable</summary>
        [XmlElement("schedule")]
        public string Schedule
        {
            get
            {
                return ScheduleField;
            }
            set
            {
                ScheduleField = value;
            }
        }
        
        /// <summary>
        /// The name of the source cluster of the SnapMirror relationship.
        ///  <p>Attributes: optional-for-create, modifiable</summary>
        [XmlElement("source-cluster")]
        public string SourceCluster
        {
            get
            {
                return SourceClusterField;
            }
            set
            {
                SourceClusterField = value;
            }
        }
        
        /// <summary>
        /// The path on the source side of the SnapMirror relationship. For relationships on a volume basis, this is 
        /// SVMname:source-volume (e.g.: src_vserver: src_volume. For relationships on a qtree basis, this is 
        /// SVMname:/volume/volumename/qtreename (e.g.: src_vserver:/volume/vol1/qt1. 
        /// <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get
            {
                // The source path is passed through without parsing. The volume form is
                // src_vserver:src_volume, and the qtree form puts a /volume/... path after the
                // colon.
                return SourceLocationField;
            }
            set
            {
                SourceLocationField = value;
            }
        }
        
        /// <summary>
        /// The name of the source volume of the SnapMirror relationship.
        ///  <p>Attributes: optional-for-create, non-modifiable</summary>
        [XmlElement("source-volume")]
        public string SourceVolume
        {
            get
            {
                return SourceVolumeField;
            }
            set
            {
                SourceVolumeField = value;
            }
        }
        
        /// <summary>
        /// The name of the source Vserver of the SnapMirror relationship.
        ///  <p>Attributes: optional-for-create, modifiable</summary>
        [XmlElement("source-vserver")]
        public string SourceVserver
        {
            get
            {
                return SourceVserverField;
            }
            set
            {
                SourceVserverField = value;
            }
        }
        
        /// <summary>
        /// The number of times the system should try to perform the Snapmirror update. This option is valid for relationships managed by 
        /// snapmirror.conf only. <p>Attributes: optional-for-create, modifiable</summary>
        [XmlElement("tries")]
        public string Tries
        {
            get
            {
                // Tries is a string, not a number. Any text is sent as given, and no range is
                // checked on the client.
                return TriesField;
            }
            set
            {
                TriesField = value;
            }
        }
        
        /// <summary>
        /// Name of the destination Vserver in the SnapMirror relationship. <p>Attributes: required-for-create, non-modifiable
        /// </summary>
        [XmlElement("vserver")]
        public string Vserver
        {
            get
            {
                // Vserver and DestinationVserver are written as separate elements. Nothing here
                // keeps the two values consistent.
                return VserverField;
            }
            set
            {
                VserverField = value;
            }
        }
    }
}
