/*
 * Holds the host, user name, password, port and a timeout count as settable properties, with no
 * logic or checks of its own.
 */
using System.Windows;

namespace RALVIDOR.Flowster.ActivityLibrary.Ansible.Classes
{
    public class AnsibleConnectionCredentials
    {
        public string Host { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public int Port { get; set; }
        public int TimedOut { get; set; }
    }
}
