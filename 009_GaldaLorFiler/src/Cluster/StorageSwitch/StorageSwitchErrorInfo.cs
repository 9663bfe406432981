using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.StorageSwitch
{
    /// <summary>
    /// Storage switch error information, an item of StorageSwitchInfo.StorageSwitchErrorList.
    /// No file holds its fields, so it carries none: its element is sent and read empty.
    /// </summary>
    [XmlRoot("storage-switch-error-info")]
    public partial class StorageSwitchErrorInfo : NaSerializable
    {
    }
}
