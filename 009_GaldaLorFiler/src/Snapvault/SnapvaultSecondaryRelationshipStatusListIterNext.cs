using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// Retrieve the next set of Snapvault secondary relationship status entries from the list stored in the iterator.
    /// </summary>
    [XmlRoot("snapvault-secondary-relationship-status-list-iter-next")]
    public class SnapvaultSecondaryRelationshipStatusListIterNext : NaApi<SnapvaultSecondaryRelationshipStatusListIterNextResult>
    {
        /// <summary>
        /// Maximum number of Snapvault secondary relationship status entries to retrieve.
        /// </summary>
        [XmlElement("maximum")]
        public long? Maximum { get; set; }
        
        /// <summary>
        /// The unique tag generated using the "snapvault-secondary-relationship-status-list-iter-start" API used as the iterator.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    /// <summary>
    /// Records counts the entries returned. StatusList is null when its wrapper is absent, so use
    /// Records or a null check, not StatusList.Length alone.
    /// </summary>
    [XmlRoot("results")]
    public class SnapvaultSecondaryRelationshipStatusListIterNextResult : ApiResult
    {
        /// <summary>
        /// Number of Snapvault secondary relationship status entries returned.
        /// </summary>
        [XmlElement("records")]
        public long? Records { get; set; }

        /// <summary>
        /// Snapvault secondary relationship status entries.
        /// </summary>
        [XmlArray("status-list")]
        [XmlArrayItem("snapvault-status-info")]
        public SnapvaultStatusInfo[] StatusList { get; set; }
    }
}
