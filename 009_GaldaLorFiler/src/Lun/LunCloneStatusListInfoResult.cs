/*
 * Reply holding clone-status-info entries inside a clone-status wrapper. The array stays null if
 * the wrapper is missing.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("results")]
    public partial class LunCloneStatusListInfoResult : ApiResult
    {
        private CloneStatusInfo[] CloneStatusField;
        [XmlArrayItemAttribute("clone-status-info")]
        [XmlArray("clone-status")]
        public CloneStatusInfo[] CloneStatus
        {
            get { return this.CloneStatusField; }
            set { this.CloneStatusField = value; }
        }
    }
}
