namespace RALVIDOR.Flowster.RestApi.Infrastructure.Models.Event
{
    /// <summary>
    /// What the eventing webhooks log of an incoming request (the authentication type, the
    /// parameters, the caller and its token).
    /// </summary>
    public class IncommingRequest
    {
        public string Method { get; set; }
        public string Host { get; set; }
        public string Authorization { get; set; }
        public string ContentType { get; set; }
        public int ContentLength { get; set; }
        public object Body { get; set; }
        public string Token { get; set; }
        public string UserName { get; set; }
        public string Domain { get; set; }
    }
}
