/*
 * Reply carrying one node-name string read from the results root; the string is null when the
 * element is absent.
 */
using GaldaLor;
using System.Xml.Serialization;

namespace GaldaLor.Filer.Vserver.Fcp
{
    [XmlRoot("results")]
    public partial class FcpNodeGetNameResult : ApiResult
    {
        private string NodeNameField;
        [XmlElement("node-name")]
        public string NodeName
        {
            get
            {
                return this.NodeNameField;
            }
            set
            {
                this.NodeNameField = value;
            }
        }
    }
}
