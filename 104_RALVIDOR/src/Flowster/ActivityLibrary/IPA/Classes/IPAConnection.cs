using System;

namespace RALVIDOR.Flowster.ActivityLibrary.IPA.Classes
{
    /// <summary>
    /// What Connect To IPA hands on: the IPA server's address and the curl program that talks to it.
    /// The login itself lives in the cookie file curl keeps.
    /// </summary>
    [Serializable]
    public class IPAConnection
    {
        public string Hostname { get; set; }
        public string FilePath { get; set; }
    }
}
