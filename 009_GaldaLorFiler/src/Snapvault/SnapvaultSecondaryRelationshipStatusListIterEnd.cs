using System.Xml.Serialization;

namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// Destroy a special iterator used to traverse through the list of Snapvault secondary relationship status entries. Causes all instances of the iterator to expire.
    /// </summary>
    [XmlRoot("snapvault-secondary-relationship-status-list-iter-end")]
    public class SnapvaultSecondaryRelationshipStatusListIterEnd : NaApi<SnapvaultSecondaryRelationshipStatusListIterEndResult>
    {
        /// <summary>
        /// The unique tag generated using the "snapvault-secondary-relationship-status-list-iter-start" API used as the iterator.
        /// </summary>
        [XmlElement("tag")]
        public string Tag { get; set; }
    }

    /// <summary>
    /// After this call, the tag from iter-start expires and cannot be passed to iter-next again.
    /// </summary>
    [XmlRoot("results")]
    public class SnapvaultSecondaryRelationshipStatusListIterEndResult : ApiResult {}
}
