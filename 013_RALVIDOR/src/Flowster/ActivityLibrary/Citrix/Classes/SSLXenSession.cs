using XenAPI;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>The XenServer session of Connect to Citrix, over https to the host's address and port.</summary>
    public class SSLXenSession : Session
    {
        public SSLXenSession(string hostname, int port)
            : base(hostname, port)
        {
        }
    }
}
