/*
 * Request that sets the comment text of the LUN at a path. Both strings are passed through
 * unchanged, and a null one is left out.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-set-comment")]
    public partial class LunSetComment : NaApi<LunSetCommentResult>
    {
        private string CommentField;
        private string PathField;
        [XmlElement("comment")]
        public string Comment
        {
            get { return this.CommentField; }
            set { this.CommentField = value; }
        }

        [XmlElement("path")]
        public string Path
        {
            get { return this.PathField; }
            set { this.PathField = value; }
        }
    }
}
