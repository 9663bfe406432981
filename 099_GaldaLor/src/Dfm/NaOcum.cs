using System.Net;

namespace GaldaLor.Dfm
{
    /// <summary>
    /// Represents a OnCommand Unified Manager server running OnCommand Core Package.
    /// </summary>
    public class NaOcum : NaServer
    {
        /// <summary>
        /// Defaults to HTTPS on port 443; setting ForceUseUnsecure to true on this type throws
        /// NaException.
        /// </summary>
        public NaOcum(string hostName)
            : base(hostName, NaOcum.URI, 443)
        {
        }

        public NaOcum(IPAddress ipAddress)
            : base(ipAddress, NaOcum.URI, 443)
        {
        }

        /// <summary>
        /// Partial URI of the APIs.
        /// </summary>
        private static readonly string URI = "/apis/XMLrequest";
    }
}
