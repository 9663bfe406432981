namespace RALVIDOR.Flowster.ActivityLibrary.IBMSVC.Classes
{
    /// <summary>
    /// The IBM SVC connection the connect activity outputs: the request URL, the user name, the
    /// password as the connect activity received it (encrypted) and the HTTP method of the next call.
    /// </summary>
    public class IBMConnection
    {
        public string RequestUrl { get; set; }
        public string Username { get; set; }
        public string EncryptedPassword { get; set; }
        public string Method { get; set; }
    }
}
