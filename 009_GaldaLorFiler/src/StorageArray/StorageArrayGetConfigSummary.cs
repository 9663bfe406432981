using System.Xml.Serialization;

namespace GaldaLor.Filer.StorageArray
{
    /// <summary>
    /// Get a configuration summary information about storage arrays attached to the filer.<br>
    /// </summary>
    [XmlRoot("storage-array-get-config-summary")]
    public class StorageArrayGetConfigSummary : NaApi<StorageArrayGetConfigSummaryResult>
    {
        /// <summary>
        /// This is sent as a raw string and left out when null. No set of values is enforced here.
        /// </summary>
        [XmlElement("ownership-type")]
        public string OwnershipType { get; set; }
    }

    [XmlRoot("results")]
    public class StorageArrayGetConfigSummaryResult : ApiResult
    {
        [XmlArray("config-summary")]
        [XmlArrayItem("storage-array-config-summary")]
        public StorageArrayConfigSummary[] ConfigSummary { get; set; }
    }
}
