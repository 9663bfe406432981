namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes
{
    /// <summary>
    /// A XenApp/XenDesktop connection kept as data (the connect activities with Persistance True), so
    /// that a persisted workflow can hold it: each activity opens its connection from it
    /// (HelperXenapp). LogonType and LogonProvider are the numeric values in text form; the password
    /// is TripleDES-encrypted.
    /// </summary>
    public class PersistanceXenApp
    {
        public string LogonProvider { get; set; }
        public string LogonType { get; set; }
        public string Password { get; set; }
        public string Server { get; set; }
        public bool UseImpersonation { get; set; }
        public string Username { get; set; }
    }
}
