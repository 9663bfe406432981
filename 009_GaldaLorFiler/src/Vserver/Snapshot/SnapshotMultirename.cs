/*
 * Describes a snapshot-multirename request carrying a current snapshot name, a new name and a list
 * of volume names, all as strings. The reply class reads an array of SnapshotMultirenameError
 * entries from the results element.
 */
using System.Xml;
using System.Xml.Serialization;

using GaldaLor.Filer;
using GaldaLor;


namespace GaldaLor.Filer.Vserver.Snapshot {
    [XmlRoot("snapshot-multirename")]
    public partial class SnapshotMultirename : NaApi<SnapshotMultirenameResult>
    {
        private string NewSnapshotNameField;
        private string SnapshotNameField;
        /// <summary>
        /// Serialized as volume-names with one volume-name child per entry; for example, { "vol1",
        /// "vol2" } yields two children, and duplicates are sent as given.
        /// </summary>
        private string[] VolumeNamesField;
        
        [XmlElement("new-snapshot-name")]
        
        
        public string NewSnapshotName {
            get {
                return this.NewSnapshotNameField;
            }
            set {
                this.NewSnapshotNameField = value;
            }
        }
        
        [XmlElement("snapshot-name")]
        
        
        public string SnapshotName {
            get {
                return this.SnapshotNameField;
            }
            set {
                this.SnapshotNameField = value;
            }
        }
        
        [XmlArrayItem("volume-name")]
        [XmlArray("volume-names")]
        
        
        public string[] VolumeNames {
            get {
                return this.VolumeNamesField;
            }
            set {
                this.VolumeNamesField = value;
            }
        }
    }
    
    [XmlRoot("results")]
    public partial class SnapshotMultirenameResult : ApiResult
    {
        /// <summary>
        /// A reply without snapshot-multirename-errors leaves this null rather than an empty array,
        /// so callers should test for null before counting errors.
        /// </summary>
        private SnapshotMultirenameError[] SnapshotMultirenameErrorsField;
        [XmlArray("snapshot-multirename-errors")]
        [XmlArrayItem("snapshot-multirename-error")]
        
        
        public SnapshotMultirenameError[] SnapshotMultirenameErrors {
            get {
                return this.SnapshotMultirenameErrorsField;
            }
            set {
                this.SnapshotMultirenameErrorsField = value;
            }
        }
    }
}
