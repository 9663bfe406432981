namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>
    /// A XenServer connection kept as data (Connect to Citrix with Persistance False), so that a
    /// persisted workflow can hold it: each activity logs in with it (HelperPersistance). The
    /// password is TripleDES-encrypted.
    /// </summary>
    public class PersistanceConnection
    {
        public string Hostname { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public string Username { get; set; }
    }
}
