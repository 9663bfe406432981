/*
 * Maps the license-v2-delete request, which names a package and a serial number, to XML. It pairs
 * the request with an empty LicenseV2DeleteResult that reads only the results root and has no
 * members of its own.
 */
using System.Xml;
using System.Xml.Serialization;
using GaldaLor;

namespace GaldaLor.Filer.Cluster.LicenseV2 {
    [XmlRoot(ElementName = "license-v2-delete")]
    public partial class LicenseV2Delete : NaApi<LicenseV2DeleteResult> {
        private string PackageField;
        private string SerialNumberField;
        [XmlElement(ElementName = "package", DataType="string", IsNullable=false)]
        public string Package { get { return this.PackageField; } set { this.PackageField = value; } }

        [XmlElement(ElementName = "serial-number", DataType="string", IsNullable=false)]
        public string SerialNumber { get { return this.SerialNumberField; } set { this.SerialNumberField = value; } }
    }

    [XmlRoot(ElementName = "results")]
    public partial class LicenseV2DeleteResult : ApiResult {
    }
}
