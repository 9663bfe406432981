/*
 * Request that adds license codes, sent as a codes wrapper holding one license-code-v2 element per
 * string.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.LicenseV2
{
    [XmlRoot("license-v2-add")]
    public partial class LicenseV2Add : NaApi<LicenseV2AddResult>
    {
        private string[] CodesField;
        [XmlArrayItemAttribute("license-code-v2")]
        [XmlArray("codes")]
        public string[] Codes
        {
            get { return this.CodesField; }
            set { this.CodesField = value; }
        }
    }
}
