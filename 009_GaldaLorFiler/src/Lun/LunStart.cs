/*
 * Request body for the lun-start call: serializes one unqualified path element, and pairs with a
 * results type that adds nothing to what ApiResult provides.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Lun
{
    [XmlRoot("lun-start", Namespace = "")]
    public partial class LunStart : NaApi<LunStartResult>
    {
        private string PathField;
        [XmlElement("path", Namespace = "")]
        public string Path
        {
            get { return PathField; }
            set { PathField = value; }
        }
    }
    [XmlRoot("results", Namespace = "")]
    public class LunStartResult : ApiResult
    {
    }
}
