/*
 * Models a rename request that sends a source and a destination path under the
 * "file-rename-directory" root, paired with a result class that adds nothing to its base.
 */
namespace GaldaLor.Filer.File {
    [global::System.Xml.Serialization.XmlRootAttribute("file-rename-directory")]
    public partial class FileRenameDirectory : global::GaldaLor.NaApi<FileRenameDirectoryResult> {
        /// <summary>
        /// Both paths are passed through as given; nothing here checks that they differ or that
        /// either is non-empty.
        /// </summary>
        private string FromPathField;
        private string ToPathField;
        [global::System.Xml.Serialization.XmlElementAttribute("from-path")]
        public string FromPath {
            get {
                return this.FromPathField;
            }
            set {
                this.FromPathField = value;
            }
        }

        [global::System.Xml.Serialization.XmlElementAttribute("to-path")]
        public string ToPath {
            get {
                return this.ToPathField;
            }
            set {
                this.ToPathField = value;
            }
        }
    }

    [global::System.Xml.Serialization.XmlRootAttribute("results")]
    public partial class FileRenameDirectoryResult : global::GaldaLor.ApiResult {
    }
}
