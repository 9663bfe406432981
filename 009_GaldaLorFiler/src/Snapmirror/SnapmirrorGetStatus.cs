using System.Xml.Serialization;
namespace GaldaLor.Filer.Snapmirror
{
    /// <summary>
    /// Lists the status of all or just the specified SnapMirror destination(s).
    /// </summary>
    [XmlRoot("snapmirror-get-status")]
    public partial class SnapmirrorGetStatus : NaApi<SnapmirrorGetStatusResult>
    {
        private string LocationField;
        /// <summary>
        /// Specifies the destination location in extended format; 
        /// "system:/vol/volume name/qtree path"
        /// or
        /// "system:/vol/volume name/_lun path"
        /// or
        /// "system:/vol/volume name"
        /// or
        /// "system:".
        /// If this is not provided, it will return the status of all mirror destinations.
        /// </summary>
        [XmlElement("location")]
        public string Location
        {
            // Null omits location, which per the summary widens the request to all mirror
            // destinations.
            get { return this.LocationField;}
            set { this.LocationField = value;}
        }
        
    }

    ///<summary>Results for the snapmirror-get-status API</summary>
    [XmlRoot("results")]
    public partial class SnapmirrorGetStatusResult : ApiResult
    {
        private bool? IsAvailableField;
        private SnapmirrorStatusInfo[] SnapmirrorStatusField;
        /// <summary>
        /// Specifies whether or not this destination location is present in the /etc/snapmirror.conf file on the system.
        /// </summary>
        [XmlElement("is-available")]
        public bool? IsAvailable
        {
            get { return this.IsAvailableField;}
            // There is no Specified flag, so null means the element was missing, not that the
            // location is absent from the configuration file.
            set { this.IsAvailableField = value;}
        }
        
        /// <summary>
        /// Status of the SnapMirror relationship.
        /// </summary>
        [XmlArray("snapmirror-status")]
        [XmlArrayItem("snapmirror-status-info")]
        public SnapmirrorStatusInfo[] SnapmirrorStatus
        {
            get { return this.SnapmirrorStatusField;}
            // Null when the snapmirror-status wrapper is absent, so check for it before iterating.
            set { this.SnapmirrorStatusField = value;}
        }
        
    }
}
