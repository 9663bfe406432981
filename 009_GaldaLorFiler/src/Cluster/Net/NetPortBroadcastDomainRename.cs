/*
 * Builds a request that renames a broadcast domain, given its current name, its IPspace and the
 * new name as plain strings. The paired result class adds nothing to ApiResult. Null members are
 * left out of the request, and no name is checked before sending.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Renames a broadcast domain.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;net-port-broadcast-domain-rename&gt;
    ///         &lt;broadcast-domain&gt;Example_BroadcastDomainName&lt;/broadcast-domain&gt;
    ///         &lt;ipspace&gt;Example_IpspaceName&lt;/ipspace&gt;
    ///         &lt;new-name&gt;Example_NewBroadcastDomainName&lt;/new-name&gt;
    ///     &lt;/net-port-broadcast-domain-rename&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("net-port-broadcast-domain-rename")]
    public partial class NetPortBroadcastDomainRename : NaApi<NetPortBroadcastDomainRenameResult>
    {
        private string BroadcastDomainField;
        private string IpspaceField;
        private string NewNameField;
        [ XmlElement("broadcast-domain") ]
        public string BroadcastDomain 
        {
            get { return BroadcastDomainField; }
            set { BroadcastDomainField = value; }
        }
        
        [ XmlElement("ipspace") ]
        public string Ipspace 
        {
            get { return IpspaceField; }
            set { IpspaceField = value; }
        }
        
        [ XmlElement("new-name") ]
        public string NewName 
        {
            get { return NewNameField; }
            set { NewNameField = value; }
        }
        
        /// <summary>
        /// The parameterless constructor lets XmlSerializer create the request; it only calls the
        /// NaApi base.
        /// </summary>
        public NetPortBroadcastDomainRename() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the net-port-broadcast-domain-rename api.
    /// </summary>
    [XmlRoot("results")]
    public class NetPortBroadcastDomainRenameResult : ApiResult
    {
        
    }
}
