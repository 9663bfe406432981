namespace GaldaLor.Filer.File {
    using global::System.Xml;
    using global::System.Xml.Serialization;
    using GaldaLor;

    /// <summary>
    /// Modify space reservation of the file's blocks.
    /// 
    /// </summary>
    [XmlRoot("file-set-space-reservation-info")]
    public class FileSetSpaceReservationInfo : NaApi<FileSetSpaceReservationInfoResult> {
        /// <summary>
        /// Set the fill flag of the given file. By default, this is false.
        /// 
        /// </summary>
        private bool? isFillEnabled;

        /// <summary>
        /// The element is written only once IsFillEnabled is assigned. Left unassigned, the file
        /// keeps the documented default of false.
        /// </summary>
        [XmlIgnore]
        public bool IsFillEnabledSpecified;

        [XmlElement("is-fill-enabled")]
        public bool? IsFillEnabled {
            get {
                return this.isFillEnabled;
            }
            set {
                this.isFillEnabled = value;
                IsFillEnabledSpecified = true;
            }
        }

        /// <summary>
        /// Set the overwrite flag of the given file. By default, this is true.
        /// 
        /// </summary>
        private bool? isOverwriteEnabled;

        /// <summary>
        /// Same pattern as the fill flag. Left unassigned, overwrite keeps its documented default
        /// of true, and assigning null still marks it as sent.
        /// </summary>
        [XmlIgnore]
        public bool IsOverwriteEnabledSpecified;

        [XmlElement("is-overwrite-enabled")]
        public bool? IsOverwriteEnabled {
            get {
                return this.isOverwriteEnabled;
            }
            set {
                this.isOverwriteEnabled = value;
                IsOverwriteEnabledSpecified = true;
            }
        }

        /// <summary>
        /// File path of the space reservation enabled file.
        /// 
        /// </summary>
        private string path;

        /// <summary>
        /// Path of the file whose reservation flags change. Null omits the element.
        /// </summary>
        [XmlElement("path")]
        public string Path {
            get {
                return this.path;
            }
            set {
                this.path = value;
            }
        }
    }
}
