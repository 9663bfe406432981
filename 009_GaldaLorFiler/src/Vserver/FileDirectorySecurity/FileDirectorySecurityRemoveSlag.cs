/*
 * Request carrying a single Path under the root element file-directory-security-remove-slag,
 * paired with a result type that declares no members of its own.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    [XmlRoot("file-directory-security-remove-slag")]
    public class FileDirectorySecurityRemoveSlag: NaApi<FileDirectorySecurityRemoveSlagResult> {
        [XmlElement("path")]
        public string Path { get; set; }
    }

    [XmlRoot("results")]
    public class FileDirectorySecurityRemoveSlagResult: ApiResult {
    }
}
