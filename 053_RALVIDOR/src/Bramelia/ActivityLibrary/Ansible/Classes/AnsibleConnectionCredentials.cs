namespace RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes
{
    public class AnsibleConnectionCredentials
    {
        public string Host { get; set; }

        public int Port { get; set; }

        public string Username { get; set; }

        public string Password { get; set; }

        /// <summary>
        /// Timeout in seconds; Execute makes a TimeSpan of that many seconds from it.
        /// </summary>
        public int TimedOut { get; set; }
    }
}
