/*
 * Describes one request and its empty result for XmlSerializer. Two request fields, IsCompressed
 * and TcpWindowSize, carry Specified flags that their setters raise. When those fields are never
 * assigned, the serializer leaves their elements out of the request.
 */
using System.Xml.Serialization;
///
/// GaldaLor.Filer.Snapmirror
///
namespace GaldaLor.Filer.Snapmirror {
    ///
    /// snapmirror-set-sync-schedule
    ///
    [XmlRoot("snapmirror-set-sync-schedule")]
    public partial class SnapmirrorSetSyncSchedule : NaApi<SnapmirrorSetSyncScheduleResult> {
        /// <summary>
        /// Private backing store for IsCompressed; only the property below reaches it.
        /// </summary>
        private bool? IsCompressedField;
        /// <summary>
        /// While false, is-compressed is not written into the request.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool IsCompressedSpecified;
        /// <summary>
        /// Private backing store for TcpWindowSize.
        /// </summary>
        private long? TcpWindowSizeField;
        /// <summary>
        /// While false, tcp-window-size is not written.
        /// </summary>
        [global::System.Xml.Serialization.XmlIgnoreAttribute()] public bool TcpWindowSizeSpecified;
        /// connection-mode element
        [XmlElement("connection-mode")]
        public string ConnectionMode { get; set; }

        /// destination-location element
        [XmlElement("destination-location")]
        public string DestinationLocation { get; set; }

        /// is-compressed element
        [XmlElement("is-compressed")]
        public bool? IsCompressed {
            get { return IsCompressedField; }
            // IsCompressed = false still sets the flag, so an explicit false is sent rather than
            // left out.
            set { IsCompressedField = value; IsCompressedSpecified = true; }
        }

        /// ops-throttle element
        [XmlElement("ops-throttle")]
        public string OpsThrottle { get; set; }

        /// source-location element
        [XmlElement("source-location")]
        public string SourceLocation { get; set; }

        /// sync-mode element
        [XmlElement("sync-mode")]
        public string SyncMode { get; set; }

        /// tcp-window-size element
        [XmlElement("tcp-window-size")]
        public long? TcpWindowSize {
            get { return TcpWindowSizeField; }
            // Any assignment, null included, raises TcpWindowSizeSpecified, and the setter never
            // clears it.
            set { TcpWindowSizeField = value; TcpWindowSizeSpecified = true; }
        }

        /// visibility-frequency element
        [XmlElement("visibility-frequency")]
        public long? VisibilityFrequency { get; set; }
    }
    ///
    /// snapmirror-set-sync-schedule result
    ///
    [XmlRoot("results")]
    public class SnapmirrorSetSyncScheduleResult : ApiResult {
    }
}
