/*
 * Request for the file-usage-result-get call: the cookie string is written as the cookie element,
 * and the reply is typed as FileUsageResultGetResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.File
{
    [XmlRoot("file-usage-result-get")]
    public partial class FileUsageResultGet : NaApi<FileUsageResultGetResult>
    {
        private string CookieField;
        [XmlElement("cookie")]
        public string Cookie
        {
            get
            {
                return CookieField;
            }
            set
            {
                CookieField = value;
            }
        }
    }
}
