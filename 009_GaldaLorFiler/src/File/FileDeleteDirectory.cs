/*
 * Request to delete the directory at a single path string. A null path leaves the path element
 * out.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.File
{
    [XmlRoot("file-delete-directory")]
    public partial class FileDeleteDirectory : NaApi<FileDeleteDirectoryResult>
    {
        private string PathField;
        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }
    }
}
