/*
 * Runs `netsh http` SSL-certificate commands on a remote machine through `winrs`, started from a
 * hidden `cmd.exe`, to either show or delete the certificate binding for an IP and port. Both
 * public methods resolve the machine name from the IP, check host, IP and port with
 * IsSafeNetshTarget before building the command line, and return the captured standard output.
 * Both also rewrite the shared `thumbprint` field on every call.
 */
using De.TorstenMandelkow.MetroChart;
using RALVIDOR.Flowster.Administrator.Dialogs;
using RALVIDOR.Flowster.Administrator.Properties;
using Ionic.Zip;
using Microsoft.Web.Administration;
using Microsoft.Win32;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Diagnostics;
using System.DirectoryServices.ActiveDirectory;
using System.Linq;
using System.Net;
using System.Security.Cryptography.X509Certificates;
using System.Web.Script.Serialization;
using System.Windows;
using System.Windows.Controls;

namespace RALVIDOR.Flowster.Administrator.Pages
{
    /// <summary>
    /// Interaction logic for pgSettings.xaml
    /// </summary>
    public partial class pgSettings
    {
        /// <summary>
        /// deletes SSL certificate from specific port
        /// </summary>
        /// <param name="ip">the src IP</param>
        /// <param name="port">the port</param>
        public string DeleteCertificateFromPort(string ip, string port)
        {
            Process p = new Process();
            ProcessStartInfo pinfo = new ProcessStartInfo();
            // Standard output can only be redirected and read back when UseShellExecute is false.
            pinfo.UseShellExecute = false;
            pinfo.RedirectStandardOutput = true;
            pinfo.WindowStyle = ProcessWindowStyle.Hidden;
            pinfo.CreateNoWindow = true;

            string machineshost = GetMachineNameFromIPAddress(ip);

            pinfo.FileName = "cmd.exe";
            // Converts the field's text to bytes in the system default code page, reads them back
            // as UTF-8 and strips '?' characters; the result is stored back into the shared field.
            byte[] bytes = System.Text.Encoding.Default.GetBytes(thumbprint);
            thumbprint = System.Text.Encoding.UTF8.GetString(bytes);
            thumbprint = thumbprint.Replace("?", "");

            // Returns an empty string before any process starts if the host, IP or port fails
            // validation.
            if (!IsSafeNetshTarget(machineshost, ip, port))
            {
                return "";
            }

            String str = String.Format("winrs -r:" + machineshost + " cmd /c \"netsh http delete sslcert ipport={0}:{1}\"", ip, port);
            pinfo.Arguments = "/c " + str;
            p.StartInfo = pinfo;
            p.Start();
            string output = "";
            // Reading until EndOfStream blocks until the process closes its output. Each line is
            // prefixed with a newline, so any non-empty result starts with one.
            while (!p.StandardOutput.EndOfStream)
            {
                output += Environment.NewLine + p.StandardOutput.ReadLine();
            }
            return output;
        }
        public string GetNetshInfo(string ip, string port)
        {
            Process p = new Process();
            ProcessStartInfo pinfo = new ProcessStartInfo();
            pinfo.UseShellExecute = false;
            pinfo.RedirectStandardOutput = true;
            pinfo.WindowStyle = ProcessWindowStyle.Hidden;
            pinfo.CreateNoWindow = true;

            string machineshost = GetMachineNameFromIPAddress(ip);
            pinfo.FileName = "cmd.exe";
            byte[] bytes = System.Text.Encoding.Default.GetBytes(thumbprint);
            thumbprint = System.Text.Encoding.UTF8.GetString(bytes);
            thumbprint = thumbprint.Replace("?", "");

            if (!IsSafeNetshTarget(machineshost, ip, port))
            {
                return "";
            }

            // Same command chain as the delete method, but with `show`, which only reports the
            // binding.
            String str = String.Format("winrs -r:" + machineshost + " cmd /c \"netsh http show sslcert ipport={0}:{1}\"", ip, port);
            pinfo.Arguments = "/c " + str;
            p.StartInfo = pinfo;
            p.Start();
            string output = "";
            while (!p.StandardOutput.EndOfStream)
            {
                output += Environment.NewLine + p.StandardOutput.ReadLine();
            }
            return output;
        }

        private static bool IsSafeNetshTarget(string host, string ip, string port)
        {
            IPAddress address;
            ushort portNumber;
            // The IP must parse as an address and the port must fit in 0–65535, so only these
            // checked values reach the command line.
            if (!IPAddress.TryParse(ip ?? "", out address) || !ushort.TryParse(port ?? "", out portNumber))
            {
                return false;
            }
            // The host must be non-empty and contain only letters, digits, '.', '-', '_' or ':'.
            // For example, "srv01.local" passes, while "srv01 & x" fails on the space and the '&'.
            return !string.IsNullOrEmpty(host) && host.All(ch => char.IsLetterOrDigit(ch) || ch == '.' || ch == '-' || ch == '_' || ch == ':');
        }
    }
}
