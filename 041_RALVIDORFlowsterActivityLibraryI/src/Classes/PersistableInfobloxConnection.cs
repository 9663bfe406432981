namespace RALVIDOR.Flowster.ActivityLibrary.Infoblox.Classes
{
    /// <summary>
    /// The Infoblox connection ConnectToInfoblox outputs and every other activity takes as Session:
    /// the WAPI base URL (https://{host}/wapi/v{version}), user and password, each held
    /// TripleDES-encrypted, so it survives a workflow's persistence.
    /// </summary>
    public class PersistableInfobloxConnection
    {
        public string BaseUrl { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }
    }
}
