/*
 * Models a query with no inputs and its reply. The request serializes as an empty
 * snaplock-get-log-volume element, and the result class, rooted at results, carries one string
 * read from log-volume.
 */
namespace GaldaLor.Filer.Snaplock {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    /// <summary>
    /// <para>Returns the path of the SnapLock log volume
    /// </para>
    /// </summary>
    [System.Xml.Serialization.XmlRoot("snaplock-get-log-volume")]
    public partial class SnaplockGetLogVolume : GaldaLor.NaApi<GaldaLor.Filer.Snaplock.SnaplockGetLogVolumeResult> {
    }
    
    [System.Xml.Serialization.XmlRoot("results")]
    public partial class SnaplockGetLogVolumeResult : GaldaLor.ApiResult {
        private string LogVolumeField;
        
        
        /// <summary>
        /// Null when the reply omits log-volume. The text is kept exactly as received, with no
        /// parsing or path checks.
        /// </summary>
        [System.Xml.Serialization.XmlElement("log-volume")]
        public string LogVolume {
            get {
                return this.LogVolumeField;
            }
            set {
                this.LogVolumeField = value;
            }
        }
    }
}
