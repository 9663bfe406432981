using System.Xml.Serialization;

namespace GaldaLor.Filer.Cluster.Net
{
    /// <summary>
    /// The output for net-interface-revert.
    /// <para>
    /// Reverts the logical interface to the configured node and
    /// port. After confirming that the configured node and port are
    /// operational, the logical interface is reverted to its configured
    /// node and port. If the port is in a port failover group, then
    /// this API also confirms that the port is properly configured
    /// based on the information in the failover group by testing for
    /// connectivity with other ports in the failover group. This API
    /// does not effect the home port/home node.
    /// </para>
    /// </summary>
    [XmlRoot("results")]
    public class NetInterfaceRevertResult : ApiResult
    {
    }
}
