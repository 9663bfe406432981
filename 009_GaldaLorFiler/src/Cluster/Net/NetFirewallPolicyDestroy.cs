/*
 * Builds a request that deletes a cluster-level firewall policy, identified by policy name,
 * service and Vserver, all sent as plain strings. The paired result class declares nothing beyond
 * ApiResult, so success or failure is seen only through the base type.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Deletes specified cluster-level firewall policy.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;net-firewall-policy-destroy&gt;
    ///         &lt;policy&gt;Example_PolicyName&lt;/policy&gt;
    ///         &lt;service&gt;management&lt;/service&gt;
    ///         &lt;vserver&gt;Example_ClusterSvmName&lt;/vserver&gt;
    ///     &lt;/net-firewall-policy-destroy&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("net-firewall-policy-destroy")]
    public partial class NetFirewallPolicyDestroy : NaApi<NetFirewallPolicyDestroyResult>
    {
        private string PolicyField;
        /// <summary>
        /// Service is free text; nothing here limits it to values such as the management service
        /// shown in the sample.
        /// </summary>
        private string ServiceField;
        private string VserverField;
        [ XmlElement("policy") ]
        public string Policy 
        {
            get { return PolicyField; }
            set { PolicyField = value; }
        }
        
        [ XmlElement("service") ]
        public string Service 
        {
            get { return ServiceField; }
            set { ServiceField = value; }
        }
        
        [ XmlElement("vserver") ]
        public string Vserver 
        {
            get { return VserverField; }
            set { VserverField = value; }
        }
        
        public NetFirewallPolicyDestroy() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the net-firewall-policy-destroy api.
    /// </summary>
    [XmlRoot("results")]
    public class NetFirewallPolicyDestroyResult : ApiResult
    {
        
    }
}
