/*
 * Requests the next batch of a tagged directory listing and maps the reply. The request sends an
 * optional maximum and the tag. The result returns a files array, read from file-info items under
 * a files wrapper, plus a records count. Records is read separately from Files, and the two are
 * not reconciled here.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.File {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("file-list-directory-iter-next", Namespace="", IsNullable=false)]
    public partial class FileListDirectoryIterNext : NaApi<FileListDirectoryIterNextResult> {
        private long? MaximumField;
        private string TagField;
        [System.Xml.Serialization.XmlElement("maximum")]
        public long? Maximum
        {
            get { return MaximumField; }
            set { MaximumField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("tag", typeof(string))]
        public string Tag
        {
            get { return TagField; }
            set { TagField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public partial class FileListDirectoryIterNextResult : ApiResult {
        /// <summary>
        /// A reply with no files wrapper leaves this null, while an empty wrapper gives a
        /// zero-length array, so callers should handle both before looping.
        /// </summary>
        private FileInfo[] FilesField;
        /// <summary>
        /// Nullable, so a missing records element stays null rather than reading as zero.
        /// </summary>
        private long? RecordsField;
        [System.Xml.Serialization.XmlArrayAttribute("files", Namespace="")]
        [System.Xml.Serialization.XmlArrayItemAttribute("file-info", Namespace="")]
        public FileInfo[] Files
        {
            get { return FilesField; }
            set { FilesField = value; }
        }
    
        [System.Xml.Serialization.XmlElement("records")]
        public long? Records
        {
            get { return RecordsField; }
            set { RecordsField = value; }
        }
    }
}
