namespace GaldaLor.Filer.Cluster.Snapmirror {
    using global::System.Xml.Serialization;
    /// <summary>
    /// Get information about entries in SnapMirror Operation Log.
    ///
    ///
    ///<p> This API can fail for any of the following reasons:</p>
    ///<ul>
    ///<li> 13001 (Input not specified)
    ///<li> 13015 (Specified operation ID does not exist)
    ///<li> 13033 (Cannot return more than &lt;number&gt; entries)
    ///</ul>
    ///<p>Input query parameters used to select which entries will be returned in the
    ///output are combined with AND'ing.</p>
    ///<p>Fields/elements that are not specified will not be used for selecting the
    ///entries to retrieve.</p>
    /// </summary>
    [XmlRoot("snapmirror-history-get")]
    public partial class SnapmirrorHistoryGet : GaldaLor.NaApi<GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorHistoryGetResult> {
        private GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorHistoryInfo DesiredAttributesField;
        private string DestinationLocationField;
        private string DestinationVolumeField;
        private string DestinationVserverField;
        private string OperationIdField;
        /// <summary>
        /// The fields to return.
        /// </summary>
        [XmlElement("desired-attributes")]
        public GaldaLor.Filer.Cluster.Snapmirror.SnapmirrorHistoryInfo DesiredAttributes {
            // Works as a mask for the fields to return in the reply. StartTime and EndTime are
            // plain ints, so they can never be left null on this template.
            get {
                return this.DesiredAttributesField;
            }
            set {
                this.DesiredAttributesField = value;
            }
        }
        
        /// <summary>
        /// The base destination location of the SnapMirror
        /// relationship.
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation {
            // Each filter set on this request narrows the match, because filters are combined with
            // AND. A null filter takes no part in selection.
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        /// <summary>
        /// The destination volume of the SnapMirror
        /// relationship.
        /// </summary>
        [XmlElement("destination-volume")]
        public string DestinationVolume {
            get {
                return this.DestinationVolumeField;
            }
            set {
                this.DestinationVolumeField = value;
            }
        }
        
        /// <summary>
        /// The destination Vserver of the SnapMirror relationship.
        /// </summary>
        [XmlElement("destination-vserver")]
        public string DestinationVserver {
            get {
                return this.DestinationVserverField;
            }
            set {
                this.DestinationVserverField = value;
            }
        }
        
        /// <summary>
        /// The internal identifier of the SnapMirror operation.
        /// This identifier is unique for each operation performed
        /// on a SnapMirror relationship. If this element is not
        /// specified in the input, all operations which match
        /// the rest of the parameters in the input, will be collected
        /// in the response.
        /// </summary>
        [XmlElement("operation-id")]
        public string OperationId {
            // Leave this null to collect every operation that matches the other filters. The call
            // fails with 13033 if too many entries would come back, and with 13015 if a given ID
            // does not exist.
            get {
                return this.OperationIdField;
            }
            set {
                this.OperationIdField = value;
            }
        }
    }
}
