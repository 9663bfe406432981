using System.Xml.Serialization;

namespace GaldaLor.Filer.Iscsi
{
    /// <summary>
    /// Get the iSCSI node name.
    /// </summary>
    [XmlRoot("iscsi-node-get-name")]
    public class IscsiNodeGetName : NaApi<IscsiNodeGetNameResult>
    {
    }
}
