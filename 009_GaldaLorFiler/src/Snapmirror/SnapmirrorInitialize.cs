using System.Xml.Serialization;
namespace GaldaLor.Filer.Snapmirror
{
    /// <summary>
    /// Start an initial transfer of a SnapMirror relationship from the source to the destination.
    /// </summary>
    [XmlRoot("snapmirror-initialize")]
    public partial class SnapmirrorInitialize : NaApi<SnapmirrorInitializeResult>
    {
        private string DestinationLocationField;
        private string DestinationSnapshotField;
        private long? MaxTransferRateField;
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool MaxTransferRateSpecified;
        private string SourceLocationField;
        private string SourceSnapshotField;
        /// <summary>
        /// Specifies the location of the destination in extended format:
        /// "system:/vol/volume name/qtree path"
        /// or
        /// "system:/vol/volume name/_lun path"
        /// or
        /// "system:/vol/volume name"
        /// or
        /// "system:"
        /// </summary>
        [XmlElement("destination-location")]
        public string DestinationLocation
        {
            // Sent as the raw location string; none of the formats listed above is checked here.
            get { return this.DestinationLocationField;}
            set { this.DestinationLocationField = value;}
        }
        
        /// <summary>
        /// Name of the snapshot copy to create on the destination.
        /// </summary>
        [XmlElement("destination-snapshot")]
        public string DestinationSnapshot
        {
            get { return this.DestinationSnapshotField;}
            // Null omits destination-snapshot.
            set { this.DestinationSnapshotField = value;}
        }
        
        /// <summary>
        /// Specifies the maximum speed, in Kbytes/sec, for each transfer in this specific relationship. The default value
        /// if not specified is to use unthrottled transfer rate. Min value: 1; Max value: 4194303 Kbytes/sec for all ONTAP and
        /// 7-Mode versions prior to Data ONTAP 8.0.1. Min value: 1; Max value: Unlimited for Data ONTAP 8.0.1 and later
        /// versions.
        /// </summary>
        [XmlElement("max-transfer-rate")]
        public long? MaxTransferRate
        {
            get { return this.MaxTransferRateField;}
            // Kbytes/sec. The old ceiling of 4194303 is about 4096 MB/s (4194303 / 1024). Leave
            // unassigned for an unthrottled transfer; assigning, even null, sets
            // MaxTransferRateSpecified.
            set { this.MaxTransferRateField = value; MaxTransferRateSpecified = true;}
        }
        
        /// <summary>
        /// Specifies the location of the source in extended format:
        /// "system:/vol/volume name/qtree path"
        /// or
        /// "system:/vol/volume name/_lun path"
        /// or
        /// "system:/vol/volume name"
        /// or
        /// "system:"
        /// </summary>
        [XmlElement("source-location")]
        public string SourceLocation
        {
            get { return this.SourceLocationField;}
            set { this.SourceLocationField = value;}
        }
        
        /// <summary>
        /// A snapshot copy on the source volume to transfer from.
        /// </summary>
        [XmlElement("source-snapshot")]
        public string SourceSnapshot
        {
            // Null omits source-snapshot, leaving the choice of snapshot to the server.
            get { return this.SourceSnapshotField;}
            set { this.SourceSnapshotField = value;}
        }
        
    }

    ///<summary>Results for the snapmirror-initialize API</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorInitializeResult : ApiResult
    {
    }
}
