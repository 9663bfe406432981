using System.Xml.Serialization;


namespace GaldaLor.Filer.Iscsi {
    /// <summary>
    /// Returns the list of iSCSI connections that are currently
    /// active/established.
    /// </summary>
    [XmlRoot("iscsi-connection-list-info")]
    public partial class IscsiConnectionListInfo : NaApi<IscsiConnectionListInfoResult> {
    }
}
