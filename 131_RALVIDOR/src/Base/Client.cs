namespace RALVIDOR.Base
{
    /// <summary>
    /// The customer a licence is issued to, as the licence XML names it.
    /// </summary>
    public class Client
    {
        public string Id { get; set; } = string.Empty;
        public string Name { get; set; } = string.Empty;
        public string Vat { get; set; } = string.Empty;
        public string Username { get; set; } = string.Empty;
        public string Password { get; set; } = string.Empty;
        public string Url { get; set; } = string.Empty;
    }
}
