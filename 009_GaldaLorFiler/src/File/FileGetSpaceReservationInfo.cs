using System.Xml.Serialization;
using System.IO;


namespace GaldaLor.Filer.File {
    /// <summary>
    /// Gets space reservation setting for the specified file or directory used
    /// with file-clone.
    /// </summary>
    [XmlRoot("file-get-space-reservation-info")]
    public partial class FileGetSpaceReservationInfo : NaApi<FileGetSpaceReservationInfoResult> {
        
        
        /// <summary>
        /// The path is relative unless stated otherwise. XmlElementAttribute here is the same
        /// attribute as XmlElement.
        /// </summary>
        private string PathField;
        
        /// <summary>
        /// This element specifies the path to a file or directory. All file paths
        /// are relative paths in ZAPI unless specifically mentioned. Note: Special
        /// characters specific to XML must be escaped using XML rules.
        /// </summary>
        [global::System.Xml.Serialization.XmlElementAttribute("path")]
        public string Path {
            get {
                return this.PathField;
            }
            set {
                this.PathField = value;
            }
        }
    }
}
