/*
 * Maps a request naming a volume and a schedule, with an optional nested
 * SnapvaultSnapcreateOptions object under options; its result class declares no members.
 */
namespace GaldaLor.Filer.Snapvault {
    using System = global::System;
    using global::System.Xml.Serialization;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapvault-primary-initiate-snapshot-create")]
    public class SnapvaultPrimaryInitiateSnapshotCreate : NaApi<SnapvaultPrimaryInitiateSnapshotCreateResult> {
        
        /// <summary>
        /// A null here leaves the options element out of the request.
        /// </summary>
        private SnapvaultSnapcreateOptions optionsField;
        
        /// <summary>
        /// Written as given; nothing here checks that the schedule name exists or matches the
        /// volume.
        /// </summary>
        private string scheduleNameField;

        private string volumeNameField;

        [System.Xml.Serialization.XmlElementAttribute("options")]
        public SnapvaultSnapcreateOptions Options {
            get {
                return this.optionsField;
            }
            set {
                this.optionsField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("schedule-name")]
        public string ScheduleName {
            get {
                return this.scheduleNameField;
            }
            set {
                this.scheduleNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("volume-name")]
        public string VolumeName {
            get {
                return this.volumeNameField;
            }
            set {
                this.volumeNameField = value;
            }
        }
    }
    /// <summary>
    /// Empty, so only the ApiResult base receives reply data.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapvaultPrimaryInitiateSnapshotCreateResult : ApiResult {
    }
}
