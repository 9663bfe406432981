using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <summary>
    /// Check if iSCSI service is available.
    /// </summary>
    [XmlRoot("iscsi-service-status")]
    public partial class IscsiServiceStatus : NaApi<IscsiServiceStatusResult> {
    }
}
