/*
 * Request to create a directory at a path, with permissions given as a string in perm.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.File
{
    [XmlRoot("file-create-directory")]
    public partial class FileCreateDirectory : NaApi<FileCreateDirectoryResult>
    {
        private string PathField;
        private string PermField;
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }
        /// <summary>
        /// Perm is kept as a string and passed through unchecked. If it is null, no perm element is
        /// written.
        /// </summary>
        [XmlElement("perm")]
        public string Perm
        {
            get { return this.PermField; }
            set { this.PermField = value; }
        }
    }
}
