using System;

namespace RALVIDOR.Flowster.ActivityLibrary.Office365.Classes
{
    /// <summary>
    /// The Office 365 connection made by Connect To Office365: the user name and the password as the
    /// activity received it (TripleDES-encrypted), sent as basic credentials by the other activities.
    /// </summary>
    [Serializable]
    public class Connection
    {
        public string Username { get; set; }

        public string EncryptedPassword { get; set; }
    }
}
