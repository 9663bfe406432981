/*
 * Request for lun-unmap that carries an initiator-group and a path element. Both are plain strings
 * written with no null or format checks. The matching results type adds no members beyond
 * ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-unmap", Namespace = "")]
    public partial class LunUnmap : NaApi<LunUnmapResult>
    {
        private string InitiatorGroupField;
        private string PathField;
        [XmlElement("initiator-group", Namespace = "")]
        public string InitiatorGroup
        {
            get { return InitiatorGroupField; }
            set { InitiatorGroupField = value;  }
        }
        [XmlElement("path", Namespace = "")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class LunUnmapResult : ApiResult
    {
    }
}
