/*
 * Reads the reply of a paged NTFS SACL listing from a results root. Records arrive as
 * file-directory-security-ntfs-sacl children of attributes-list, alongside next-tag and
 * num-records. Each of the three stays null when its element is absent.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.FileDirectorySecurity
{
    [XmlRoot("results")]
    public partial class FileDirectorySecurityNtfsSaclGetIterResult : ApiResult {
        private FileDirectorySecurityNtfsSacl[] AttributesListField;
        private string NextTagField;
        /// <summary>
        /// num-records is parsed as a separate long, so it is never checked against the length of
        /// AttributesList.
        /// </summary>
        private long? NumRecordsField;
        [XmlArrayItem("file-directory-security-ntfs-sacl")]
        [XmlArray("attributes-list")]
        public FileDirectorySecurityNtfsSacl[] AttributesList {
            get {
                return this.AttributesListField;
            }
            set {
                this.AttributesListField = value;
            }
        }
        
        [XmlElement("next-tag")]
        public string NextTag {
            get {
                return this.NextTagField;
            }
            set {
                this.NextTagField = value;
            }
        }
        
        [XmlElement("num-records")]
        public long? NumRecords {
            get {
                return this.NumRecordsField;
            }
            set {
                this.NumRecordsField = value;
            }
        }
    }
}
