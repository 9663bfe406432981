namespace RALVIDOR.Flowster.ActivityLibrary.Communication.Classes
{
    /// <summary>
    /// The settings of an SSH/SFTP session that survives a workflow's persistence: each activity
    /// opens it again through Helper.CheckPersistanceConnection. Passwords and certificate pass
    /// phrases are held TripleDES-encrypted.
    /// </summary>
    public class PersistanceConnection
    {
        public string Hostname { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        public int Timeout { get; set; }

        public bool IsBooted { get; set; }

        public string Certificate { get; set; }

        public string CertificatePassword { get; set; }

        public string DoubleHopHostname { get; set; }

        public string DoubleHopUsername { get; set; }

        public string DoubleHopPassword { get; set; }

        public string DoubleHopCertificate { get; set; }

        public string DoubleHopCertificatePassword { get; set; }
    }
}
