/*
 * SSH shell helpers: an interactive login that answers one password prompt, a CRLF-to-LF file
 * converter, a string splitter, and script execution. ExecuteScript writes the script to a
 * time-stamped file under the common application data folder and runs Dos2Unix on it. It then
 * reads the file back, sends it through SSHInvoker and deletes it, so the remote shell receives
 * Unix line endings.
 */
using Renci.SshNet;
using Renci.SshNet.Common;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace RALVIDOR.Flowster.ActivityLibrary.SSHCommands.Classes
{
    public static class SSHUtils
    {

        /// <summary>
        /// Always uses port 22. It waits for a $ or &gt; prompt, sends the command, and if the next
        /// match is a colon, answers it with the same password. Errors are printed to the console
        /// and rethrown.
        /// </summary>
        public static void ExpectSSH(string address, string login, string password, string command)
        {
            try
            {
                var client = new SshClient(address, 22, login, password);
                client.Connect();
                var termkvp = new Dictionary<TerminalModes, uint>();
                termkvp.Add(TerminalModes.ECHO, 53);

                ShellStream shellStream = client.CreateShellStream("xterm", 80, 24, 800, 600, 1024, termkvp);

                var prompt = shellStream.Expect(new Regex(@"[$>]"));

                shellStream.WriteLine(command);

                var result = shellStream.Expect(new Regex(@"([$#>:])"));
                if (result.Contains(":"))
                {
                    shellStream.WriteLine(password);
                    shellStream.Expect(new Regex(@"[$#>]"));
                }

                client.Disconnect();
            }
            catch (Exception ex)
            {
                Console.WriteLine(ex.ToString());
                throw ex;
            }

        }

        /// <summary>
        /// Rewrites the file in place, dropping each \r that is directly followed by \n. For bytes
        /// a\r\nb, the \r at index 1 is skipped, oldPosition moves to 2, and the tail \nb is
        /// written, giving a\nb. A lone \r stays.
        /// </summary>
        public static void Dos2Unix(string fileName)
        {
            byte[] fileNameBytes = File.ReadAllBytes(fileName);
            using (var fs = File.OpenWrite(fileName))
            using (var writer = new BinaryWriter(fs))
            {
                int oldPosition = 0;
                int newPosition = 0;
                int searchPosition = 0;

                do
                {
                    newPosition = Array.IndexOf(fileNameBytes, (byte)'\r', searchPosition);
                    if (newPosition >= 0 && newPosition + 1 < fileNameBytes.Length && fileNameBytes[newPosition + 1] == (byte)'\n')
                    {
                        writer.Write(fileNameBytes, oldPosition, newPosition - oldPosition);
                        oldPosition = newPosition + 1;
                    }
                    searchPosition = newPosition + 1;
                } while (newPosition >= 0);

                writer.Write(fileNameBytes, oldPosition, fileNameBytes.Length - oldPosition);
                // OpenWrite does not truncate, so the leftover tail of the longer original is cut
                // off here.
                fs.SetLength(fs.Position);
            }
        }

        /// <summary>
        /// Empty pieces are dropped: with the default separator on Windows, "a\r\n\r\nb" gives
        /// ["a", "b"].
        /// </summary>
        public static List<string> GetListByString(string content, string separator = null)
        {
            if (separator == null)
            {
                return content.Split(new[] { Environment.NewLine }, StringSplitOptions.RemoveEmptyEntries).ToList();
            }

            return content.Split(new[] { separator }, StringSplitOptions.RemoveEmptyEntries).ToList();
        }



        /// <summary>
        /// Returns an empty string on any exception and also when the script prints nothing, so the
        /// result alone does not tell the two apart.
        /// </summary>
        public static string ExecuteScript(SshClient sshClient, string script)
        {
            try
            {
                string path = TempScript;
                // The Designer's data folder is not there on every machine that runs workflows.
                Directory.CreateDirectory(Path.GetDirectoryName(path));
                if (File.Exists(path))
                {
                    File.Delete(path);
                }

                File.WriteAllText(path, script);

                Dos2Unix(path);

                SSHInvoker invoke = new SSHInvoker(sshClient);
                string result = invoke.SendScript(File.ReadAllText(path));

                if (File.Exists(path))
                {
                    File.Delete(path);
                }
                return result;
            }
            catch
            {
                return "";
            }
        }


        public static string TempScript
        {
            get
            {
                // The name uses day, month, year, 12-hour hour and seconds but no minutes, so
                // names can repeat. ExecuteScript therefore deletes any file already at the path
                // before writing.
                return Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.CommonApplicationData), "Flowster Solutions", "Flowster Studio", "Designer", "tmp_" + DateTime.Now.ToString("ddMMyyyyhhss") + ".sh");
            }
        }

    }
}
