/*
 * Builds a net-failover-group-rename request from three strings: the current group name, the new
 * name and the Vserver. It pairs the request with a result type that adds no members to ApiResult.
 * Each string is sent unchanged and omitted when null, and no member is validated before sending.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Renames a failover group.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;net-failover-group-rename&gt;
    ///         &lt;failover-group&gt;Example_FailoverGroupName&lt;/failover-group&gt;
    ///         &lt;new-failover-group-name&gt;Example_NewFailoverGroupName&lt;/new-failover-group-name&gt;
    ///         &lt;vserver&gt;vs0&lt;/vserver&gt;
    ///     &lt;/net-failover-group-rename&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("net-failover-group-rename")]
    public partial class NetFailoverGroupRename : NaApi<NetFailoverGroupRenameResult>
    {
        /// <summary>
        /// The sample request fills all three elements, in the shape the three properties below
        /// produce.
        /// </summary>
        private string FailoverGroupField;
        private string NewFailoverGroupNameField;
        private string VserverField;
        [ XmlElement("failover-group") ]
        public string FailoverGroup 
        {
            get { return FailoverGroupField; }
            set { FailoverGroupField = value; }
        }
        
        [ XmlElement("new-failover-group-name") ]
        public string NewFailoverGroupName 
        {
            get { return NewFailoverGroupNameField; }
            set { NewFailoverGroupNameField = value; }
        }
        
        [ XmlElement("vserver") ]
        public string Vserver 
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it adds nothing to the NaApi base.
        /// </summary>
        public NetFailoverGroupRename() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the net-failover-group-rename api.
    /// </summary>
    [XmlRoot("results")]
    public class NetFailoverGroupRenameResult : ApiResult
    {
        
    }
}
