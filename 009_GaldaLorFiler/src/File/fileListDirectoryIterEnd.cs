/*
 * Sends the file-list-directory-iter-end request, whose only parameter is a tag string written
 * unchanged into the tag element. The reply maps to a results type with no members of its own. A
 * null tag leaves the element out of the request.
 */
using GaldaLor;
using System.Xml;
using System.Xml.Serialization;

namespace GaldaLor.Filer.File {
    using System = global::System;
    [System.Xml.Serialization.XmlRootAttribute("file-list-directory-iter-end", Namespace="", IsNullable=false)]
    public partial class FileListDirectoryIterEnd : NaApi<FileListDirectoryIterEndResult> {
        private string TagField;
        [System.Xml.Serialization.XmlElement("tag", typeof(string))]
        public string Tag
        {
            get { return TagField; }
            set { TagField = value; }
        }
    }

    [System.Xml.Serialization.XmlRootAttribute("results", Namespace="", IsNullable=false)]
    public class FileListDirectoryIterEndResult : ApiResult {
    }
}
