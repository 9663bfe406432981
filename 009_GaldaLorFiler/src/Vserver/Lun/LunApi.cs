using System.Xml.Serialization;
using System.Xml;
using GaldaLor;

namespace GaldaLor.Filer.Vserver.Lun
{
    /// <summary>
    /// A lun path pair structure.
    ///  
    /// <p> When supplied as an input parameter, this type identifies a
    /// 1:1 relationship between an existing lun and a restored lun.</p>
    ///  
    /// <p> When supplied as input to <code>lun-restore-backup-iter</code>,
    /// this type identifies a 1:1 relationship between an existing lun
    /// and a restored lun.</p>
    /// </summary>
    [XmlRoot("lun-path-pair")]
    public partial class LunPathPair : NaSerializable
    {
        private string DestinationPathField;
        private string SourcePathField;

        /// <summary>
        /// The absolute pathname for the destination of the restored lun.
        /// </summary>
        [XmlElement("destination-path")]
        public string DestinationPath
        {
            // The two paths are separate elements, so setting one never fills the other. A pair
            // with only one path set sends only that element.
            get { return DestinationPathField; }
            set { DestinationPathField = value; }
        }

        /// <summary>
        /// The absolute pathname for the source of the lun to be restored.
        /// </summary>
        [XmlElement("source-path")]
        public string SourcePath
        {
            get { return SourcePathField; }
            set { SourcePathField = value; }
        }
    }

    /// <summary>
    /// Returns the INQUIRY data that the LUN presents to hosts.
    /// </summary>
    [XmlRoot("lun-get-inquiry-info")]
    public partial class LunGetInquiryInfo : NaApi<LunGetInquiryInfoResult>
    {
        private string InitiatorGroupNameField;

        /// <summary>
        /// If specified, only the INQUIRY strings as configured for
        /// the specified initiator group will be returned; any
        /// alias-name overrides will be ignored.  If not specified, the VDisk
        /// strings from the LUN will be returned, along with any alias-name
        /// overrides in effect.
        /// </summary>
        [XmlElement("initiator-group-name")]
        public string InitiatorGroupName
        {
            // Leaving this null omits initiator-group-name, so the reply carries the LUN's own
            // strings plus any alias-name overrides. A group name instead limits the reply to that
            // group's strings and ignores the overrides.
            get { return InitiatorGroupNameField; }
            set { InitiatorGroupNameField = value; }
        }
    }

    /// <summary>
    /// Results for the LunGetInquiryInfo.
    /// </summary>
    [XmlRoot("results")]
    public partial class LunGetInquiryInfoResult : ApiResult
    {
        private string FirmwareRevisionField;
        private string ProductIdField;
        private string VendorIdField;

        /// <summary>
        /// Inquiry firmware-revision
        /// </summary>
        [XmlElement("firmware-revision")]
        public string FirmwareRevision
        {
            // Every result class here uses the root "results", so the
            // NaApi<LunGetInquiryInfoResult> argument of the request picks this type, not the XML.
            get { return FirmwareRevisionField; }
            set { FirmwareRevisionField = value; }
        }

        /// <summary>
        /// Inquiry product-id
        /// </summary>
        [XmlElement("product-id")]
        public string ProductId
        {
            get { return ProductIdField; }
            set { ProductIdField = value; }
        }

        /// <summary>
        /// Inquiry vendor-id
        /// </summary>
        [XmlElement("vendor-id")]
        public string VendorId
        {
            get { return VendorIdField; }
            set { VendorIdField = value; }
        }
    }

    /// <summary>
    /// Gets the LUN geometry.
    /// </summary>
    [XmlRoot("lun-get-geometry")]
    public partial class LunGetGeometry : NaApi<LunGetGeometryResult>
    {
        private string PathField;

        /// <summary>
        /// This is the path to the LUN.  For example, if the LUN is mapped to 
        /// <code>lun</code> in the <code>home</code> directory of the 
        /// <code>eng</code> qtree in volume <code>users</code>, this parameter 
        /// should contain <code>/vol/users/eng/home/lun</code>.
        /// </summary>
        [XmlElement("path")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }

    /// <summary>
    /// Results for the LunGetGeometry.
    /// </summary>
    [XmlRoot("results")]
    public partial class LunGetGeometryResult : ApiResult
    {
        private int? BytesPerSectorField;
        private int? CylindersField;
        private decimal? MaxResizeSizeField;
        private int? SectorsPerTrackField;
        private decimal? SizeField;
        private int? TracksPerCylinderField;

        /// <summary>
        /// bytes per sector for the LUN geometry
        /// </summary>
        [XmlElement("bytes-per-sector")]
        public int? BytesPerSector
        {
            // A nullable int keeps an absent value as null instead of 0. Check HasValue before
            // using any geometry number, for example in a division.
            get { return BytesPerSectorField; }
            set { BytesPerSectorField = value; }
        }

        /// <summary>
        /// cylinders for the LUN geometry
        /// </summary>
        [XmlElement("cylinders")]
        public int? Cylinders
        {
            get { return CylindersField; }
            set { CylindersField = value; }
        }

        /// <summary>
        /// max resize size for the LUN geometry
        /// </summary>
        [XmlElement("max-resize-size")]
        public decimal? MaxResizeSize
        {
            // This is decimal rather than int, so values above int's 2,147,483,647 still fit.
            get { return MaxResizeSizeField; }
            set { MaxResizeSizeField = value; }
        }

        /// <summary>
        /// sectors per tracks for the LUN geometry
        /// </summary>
        [XmlElement("sectors-per-track")]
        public int? SectorsPerTrack
        {
            get { return SectorsPerTrackField; }
            set { SectorsPerTrackField = value; }
        }

        /// <summary>
        /// size for the LUN geometry
        /// </summary>
        [XmlElement("size")]
        public decimal? Size
        {
            // This is decimal for the same reason as MaxResizeSize. Reading it as int would
            // overflow once the value passes 2,147,483,647.
            get { return SizeField; }
            set { SizeField = value; }
        }

        /// <summary>
        /// tracks per cylinder for the LUN geometry
        /// </summary>
        [XmlElement("tracks-per-cylinder")]
        public int? TracksPerCylinder
        {
            get { return TracksPerCylinderField; }
            set { TracksPerCylinderField = value; }
        }
    }
}
