/*
 * Request that sends a path and a policy name under the root element
 * file-directory-security-policy-task-remove. Both are plain strings with no Specified flag, and
 * the paired result class adds no members to ApiResult.
 */
using System.Xml;
using System.Xml.Serialization;
using System.Linq.Expressions;


namespace GaldaLor.Filer.Vserver.FileDirectorySecurity {
    [XmlRoot("file-directory-security-policy-task-remove")]
    public class FileDirectorySecurityPolicyTaskRemove: NaApi<FileDirectorySecurityPolicyTaskRemoveResult> {
        [XmlElement("path")]
        public string Path { get; set; }

        [XmlElement("policy-name")]
        public string PolicyName { get; set; }
    }

    [XmlRoot("results")]
    public class FileDirectorySecurityPolicyTaskRemoveResult: ApiResult {
    }
}
