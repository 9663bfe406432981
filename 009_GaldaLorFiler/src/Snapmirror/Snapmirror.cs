/*
 * Four XML element types built on GaldaLor.NaSerializable instead of NaApi, so they describe
 * pieces of data rather than calls. SnapmirrorSyncScheduleInfo nests a SnapmirrorError under its
 * snapmirror-error element, which links the first two types; DestinationInfo and AddressPair stand
 * alone. Numeric and boolean settings are nullable, so an absent element reads back as null rather
 * than zero or false. Four of them also carry a private flag that their setter raises.
 */
#pragma warning disable 1591

namespace GaldaLor.Filer.Snapmirror {
    using System = global::System;
    using global::System.Xml.Serialization;
    using global::System;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-sync-schedule-info")]
    public partial class SnapmirrorSyncScheduleInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Location strings pass through as element text; no format is checked here.
        /// </summary>
        private string DestinationLocationField;
        
        /// <summary>
        /// Three-state: null when the element is absent or the property was never set, otherwise
        /// true or false.
        /// </summary>
        private Nullable<bool> IsCompressedField;
        
        /// <summary>
        /// Raised by the IsCompressed setter on any assignment, including null, and never cleared,
        /// so it records that the property was assigned, not that it holds a value.
        /// </summary>
        private bool IsCompressedSpecified;
        
        /// <summary>
        /// A long, so values above int.MaxValue (2,147,483,647) fit, unlike the int used for the
        /// same max-transfer-rate element name in SnapvaultPrimaryInitiateRestoreTransfer.
        /// </summary>
        private Nullable<long> MaxTransferRateField;
        
        private bool MaxTransferRateSpecified;
        
        /// <summary>
        /// Kept as a string; this class gives its content no numeric meaning.
        /// </summary>
        private string OpsThrottleField;
        
        /// <summary>
        /// Serialized as a nested snapmirror-error element with errno and reason children, and
        /// omitted when null.
        /// </summary>
        private SnapmirrorError SnapmirrorErrorField;
        
        private string SourceLocationField;
        
        /// <summary>
        /// Free text; this class restricts it to no set of values.
        /// </summary>
        private string SyncModeField;
        
        /// <summary>
        /// Same nullable-plus-flag pattern as MaxTransferRate: the flag below turns true on the
        /// first assignment and stays true.
        /// </summary>
        private Nullable<long> TcpWindowSizeField;
        
        private bool TcpWindowSizeSpecified;
        
        /// <summary>
        /// Like TcpWindowSize, read as a long and kept null when the visibility-frequency element
        /// is missing.
        /// </summary>
        private Nullable<long> VisibilityFrequencyField;
        
        private bool VisibilityFrequencySpecified;

        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("is-compressed")]
        public bool? IsCompressed {
            get {
                return this.IsCompressedField;
            }
            set {
                this.IsCompressedField = value;
                this.IsCompressedSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("max-transfer-rate")]
        public Nullable<long> MaxTransferRate {
            get {
                return this.MaxTransferRateField;
            }
            set {
                this.MaxTransferRateField = value;
                this.MaxTransferRateSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("ops-throttle")]
        public string OpsThrottle {
            get {
                return this.OpsThrottleField;
            }
            set {
                this.OpsThrottleField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("snapmirror-error")]
        public SnapmirrorError SnapmirrorError {
            get {
                return this.SnapmirrorErrorField;
            }
            set {
                this.SnapmirrorErrorField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("sync-mode")]
        public string SyncMode {
            get {
                return this.SyncModeField;
            }
            set {
                this.SyncModeField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("tcp-window-size")]
        public Nullable<long> TcpWindowSize {
            get {
                return this.TcpWindowSizeField;
            }
            set {
                this.TcpWindowSizeField = value;
                this.TcpWindowSizeSpecified = true;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("visibility-frequency")]
        public Nullable<long> VisibilityFrequency {
            get {
                return this.VisibilityFrequencyField;
            }
            set {
                this.VisibilityFrequencyField = value;
                this.VisibilityFrequencySpecified = true;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("snapmirror-error")]
    public partial class SnapmirrorError : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Nullable with no companion flag, unlike the optional values in
        /// SnapmirrorSyncScheduleInfo; null means no errno element was read or set.
        /// </summary>
        private Nullable<long> ErrnoField;
        
        /// <summary>
        /// Holds the reason text as received, with no length or content checks.
        /// </summary>
        private string ReasonField;

        [System.Xml.Serialization.XmlElementAttribute("errno")]
        public Nullable<long> Errno {
            get {
                return this.ErrnoField;
            }
            set {
                this.ErrnoField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("reason")]
        public string Reason {
            get {
                return this.ReasonField;
            }
            set {
                this.ReasonField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("destination-info")]
    public partial class DestinationInfo : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Uses the same element names as the matching SnapmirrorSyncScheduleInfo properties, so
        /// the same location strings serialize the same way in both.
        /// </summary>
        private string DestinationLocationField;
        
        private string SourceLocationField;
        
        /// <summary>
        /// A snapshot name string; null omits the source-snapshot element from the XML.
        /// </summary>
        private string SourceSnapshotField;

        [System.Xml.Serialization.XmlElementAttribute("destination-location")]
        public string DestinationLocation {
            get {
                return this.DestinationLocationField;
            }
            set {
                this.DestinationLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-location")]
        public string SourceLocation {
            get {
                return this.SourceLocationField;
            }
            set {
                this.SourceLocationField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-snapshot")]
        public string SourceSnapshot {
            get {
                return this.SourceSnapshotField;
            }
            set {
                this.SourceSnapshotField = value;
            }
        }
    }
    
    [System.Xml.Serialization.XmlRootAttribute("address-pair")]
    public partial class AddressPair : GaldaLor.NaSerializable {
        
        /// <summary>
        /// Both addresses stay raw strings; nothing here parses them as IP addresses or host names.
        /// </summary>
        private string DestinationAddrField;
        
        private string SourceAddrField;

        [System.Xml.Serialization.XmlElementAttribute("destination-addr")]
        public string DestinationAddr {
            get {
                return this.DestinationAddrField;
            }
            set {
                this.DestinationAddrField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("source-addr")]
        public string SourceAddr {
            get {
                return this.SourceAddrField;
            }
            set {
                this.SourceAddrField = value;
            }
        }
    }
}

#pragma warning restore 1591
