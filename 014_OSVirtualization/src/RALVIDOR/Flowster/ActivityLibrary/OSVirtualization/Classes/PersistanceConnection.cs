namespace RALVIDOR.Flowster.ActivityLibrary.OSVirtualization.Classes
{
    /// <summary>
    /// A Provisioning Services connection kept as data (ConnectToPVS with Persistable True) so that a
    /// persisted workflow can hold it: each activity opens its own channel from it (HelperPVS).
    /// The password is TripleDES-encrypted.
    /// </summary>
    public class PersistanceConnection
    {
        public int ConnectProtocol { get; set; }
        public string Domain { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public string SiteIP { get; set; }
        public string Username { get; set; }
    }
}
