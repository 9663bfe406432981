/*
 * Request for qtree-create that names the volume, the qtree to create in it and a mode string,
 * each serialized as an unqualified child element. Values pass through unchecked, and the results
 * type adds nothing to ApiResult.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Qtree
{
    [XmlRoot("qtree-create", Namespace = "")]
    public partial class QtreeCreate : NaApi<QtreeCreateResult>
    {
        private string ModeField;
        private string QtreeField;
        private string VolumeField;
        [XmlElement("mode", Namespace = "")]
        public string Mode
        {
            get { return ModeField; }
            set { ModeField = value;  }
        }
        [XmlElement("qtree", Namespace = "")]
        public string Qtree
        {
            get { return QtreeField; }
            set { QtreeField = value;  }
        }
        [XmlElement("volume", Namespace = "")]
        public string Volume
        {
            get { return VolumeField; }
            set { VolumeField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class QtreeCreateResult : ApiResult
    {
    }
}
