/*
 * Request to abort a copy-offload operation, identified by a copy-id string. Its reply is read as
 * CopyoffloadCopyAbortResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Copyoffload
{
    [XmlRoot("copyoffload-copy-abort")]
    public partial class CopyoffloadCopyAbort : NaApi<CopyoffloadCopyAbortResult>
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
