/*
 * Request for LUN clone status, carrying a single path string. A null path sends no path element.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-clone-status-list-info")]
    public partial class LunCloneStatusListInfo : NaApi<LunCloneStatusListInfoResult>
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
