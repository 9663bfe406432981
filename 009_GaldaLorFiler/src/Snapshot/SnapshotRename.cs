/*
 * Defines a snapshot rename request with three string elements, paired through NaApi with a reply
 * type that adds no members. Each string is written as it stands, and a null one is left out of
 * the request.
 */
namespace GaldaLor.Filer.Snapshot {
    using System = global::System;
    using global::System.Xml.Serialization;
    using GaldaLor;
    
    
    [System.Xml.Serialization.XmlRootAttribute("snapshot-rename")]
    public partial class SnapshotRename : NaApi<SnapshotRenameResult> {
        /// <summary>
        /// CurrentName and NewName are separate, unchecked values. Nothing here rejects equal or
        /// empty names.
        /// </summary>
        private string CurrentNameField;
        private string NewNameField;
        private string VolumeField;
        
        [System.Xml.Serialization.XmlElementAttribute("current-name")]
        public string CurrentName {
            get {
                return this.CurrentNameField;
            }
            set {
                this.CurrentNameField = value;
            }
        }
        
        [System.Xml.Serialization.XmlElementAttribute("new-name")]
        public string NewName {
            get {
                return this.NewNameField;
            }
            set {
                this.NewNameField = value;
            }
        }
        
        /// <summary>
        /// Volume is serialized under the element name volume, independent of the two name fields
        /// above.
        /// </summary>
        [System.Xml.Serialization.XmlElementAttribute("volume")]
        public string Volume {
            get {
                return this.VolumeField;
            }
            set {
                this.VolumeField = value;
            }
        }
    }
    
    /// <summary>
    /// The reply declares nothing of its own beyond ApiResult.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute("results")]
    public class SnapshotRenameResult : ApiResult {
    }
}
