/*
 * Reply to a copy-start request, holding the copy-id string that the abort request and status
 * entries use to name the copy.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Copyoffload
{
    [XmlRoot("results")]
    public partial class CopyoffloadCopyStartResult : ApiResult
    {
        private string CopyIdField;
        [XmlElement("copy-id")]
        public string CopyId
        {
            get { return this.CopyIdField; }
            set { this.CopyIdField = value; }
        }
    }
}
