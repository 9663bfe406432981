/*
 * Request to delete a license package named by one string. Its reply type has no members.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.LicenseV2
{
    [XmlRoot("license-v2-delete")]
    public partial class LicenseV2Delete : NaApi<LicenseV2DeleteResult>
    {
        private string PackageField;
        [XmlElement("package")]
        public string Package
        {
            get { return this.PackageField; }
            set { this.PackageField = value; }
        }
    }
}
