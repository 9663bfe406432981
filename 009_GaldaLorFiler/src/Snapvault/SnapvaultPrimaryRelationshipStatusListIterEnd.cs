using System.Xml.Serialization;
namespace GaldaLor.Filer.Snapvault
{
    /// <summary>
    /// End the retrieval of status of primary directory relationship.
    /// &lt;p>
    /// &lt;ul>
    /// &lt;li>&lt;b>Minimum API version:&lt;/b> 1.13&lt;/li>
    /// &lt;/ul>
    /// &lt;br>API version 1.13 applies to 7-Mode.&lt;br>
    /// </summary>
    [XmlRoot("snapvault-primary-relationship-status-list-iter-end")]
    public partial class SnapvaultPrimaryRelationshipStatusListIterEnd : NaApi<SnapvaultPrimaryRelationshipStatusListIterEndResult>
    {
        private string TagField;
        /// <summary>
        /// Tag returned by an earlier call to snapvault-primary-relationship-status-list-iter-start.
        /// </summary>
        [XmlElement("tag")]
        public string Tag
        {
            // This must be the tag returned by
            // snapvault-primary-relationship-status-list-iter-start for the retrieval being ended.
            // It is sent unchanged.
            get { return this.TagField;}
            set { this.TagField = value;}
        }
        
    }

    ///<summary>Results for the snapvault-primary-relationship-status-list-iter-end API</summary>
    [XmlRoot("results")]
    public partial class SnapvaultPrimaryRelationshipStatusListIterEndResult : ApiResult
    {
    }
}
