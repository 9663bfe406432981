using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>A Citrix Cloud portal connection: the API address and the web client holding the credentials.</summary>
    public class CitrixCloudPortalConnection
    {
        public string ApiUrl { get; set; }
        public WebClient WebClient { get; set; }
    }
}
