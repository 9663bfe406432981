namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes
{
    /// <summary>
    /// A Hyper-V connection kept as data (the connect activities with Persistable True) so that a
    /// persisted workflow can hold it: each activity opens its own WMI scope from it (Helper).
    /// HostName is the full namespace path; the password is TripleDES-encrypted.
    /// </summary>
    public class PersistanceConnection
    {
        public string Authority { get; set; }
        public string HostName { get; set; }
        public string Password { get; set; }
        public string Username { get; set; }
    }
}
