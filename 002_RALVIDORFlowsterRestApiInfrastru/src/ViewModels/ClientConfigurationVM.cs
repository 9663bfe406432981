/*
 * Client display settings: a show flag, an image as raw bytes, a URL and the client id.
 */
namespace RALVIDOR.Flowster.RestApi.Infrastructure.ViewModels
{
    public class ClientConfigurationVM
    {
        public bool showClient { get; set; }
        public byte[] Image { get; set; }
        public string ClientURL { get; set; }
        public int ClientId { get; set; }
    }
}
