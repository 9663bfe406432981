using System.Net;

namespace GaldaLor.Dfm
{
    /// <summary>
    /// Represents a DataFabric Manager server.
    /// </summary>
    public class NaDfm : NaServer
    {
        /// <summary>
        /// Defaults to HTTPS on port 8488; ForceUseUnsecure switches it to HTTP on 8088 instead of
        /// 80.
        /// </summary>
        public NaDfm(string hostName)
            : base(hostName, NaDfm.URI, 8488)
        {
        }

        public NaDfm(IPAddress ipAddress)
            : base(ipAddress, NaDfm.URI, 8488)
        {
        }

        /// <summary>
        /// Partial URI of the API.
        /// </summary>
        private static readonly string URI = "/apis/XMLrequest";
	}
}
