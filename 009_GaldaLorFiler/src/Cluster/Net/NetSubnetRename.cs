/*
 * Builds a request that renames a subnet, given the subnet name, its IPspace and the new name as
 * plain strings. The paired result class adds nothing to ApiResult. Members left null are omitted,
 * and no name is validated here.
 */
using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// Renames the specified subnet.
    /// 
    /// 
    /// <para>Example request:</para>
    ///
    /// <code>
    /// &lt;galdalor version="1.21-cdot-dev"&gt;
    ///     &lt;net-subnet-rename&gt;
    ///         &lt;subnet-name&gt;subnet2&lt;/subnet-name&gt;
    ///         &lt;ipspace&gt;Default&lt;/ipspace&gt;
    ///         &lt;new-name&gt;Example_NewSubnetName&lt;/new-name&gt;
    ///     &lt;/net-subnet-rename&gt;
    /// &lt;/galdalor&gt;
    /// </code>
    /// </summary>
    [XmlRoot("net-subnet-rename")]
    public partial class NetSubnetRename : NaApi<NetSubnetRenameResult>
    {
        private string IpspaceField;
        private string NewNameField;
        private string SubnetNameField;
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
        
        [ XmlElement("subnet-name") ]
        public string SubnetName 
        {
            get { return SubnetNameField; }
            set { SubnetNameField = value; }
        }
        
        /// <summary>
        /// XmlSerializer needs this parameterless constructor; it only calls the NaApi base.
        /// </summary>
        public NetSubnetRename() : base()
        {
            
        }
    }

    /// <summary>
    /// Result of invoking the net-subnet-rename api.
    /// </summary>
    [XmlRoot("results")]
    public class NetSubnetRenameResult : ApiResult
    {
        
    }
}
