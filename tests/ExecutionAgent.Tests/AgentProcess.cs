using System;
using System.Diagnostics;
using System.IO;
using System.Text;
using AgentApi.Tests;

namespace ExecutionAgent.Tests
{
    /// <summary>
    /// The execution agent (121) started with its console switch from a copy of its output folder
    /// (with the given activity libraries' outputs beside it), its config pointing at the agent API.
    /// </summary>
    internal static class AgentProcess
    {
        public static Process Start(AgentApiHost host, StringBuilder output, out string folder, params string[] activityLibraries)
        {
            var binDir = new DirectoryInfo(AppDomain.CurrentDomain.BaseDirectory.TrimEnd(Path.DirectorySeparatorChar));
            var root = binDir.Parent.Parent.Parent.Parent.Parent.FullName;
            folder = Path.Combine(Path.GetTempPath(), "agent_" + Guid.NewGuid().ToString("N"));
            Copy(Path.Combine(root, "121_RALVIDOR", "bin", binDir.Parent.Name, "net48"), folder);
            foreach (var library in activityLibraries)
                Copy(Path.Combine(root, library, "bin", binDir.Parent.Name, "net48"), folder);
            var config = Path.Combine(folder, "ExecutionAgent.exe.config");
            File.WriteAllText(config, File.ReadAllText(config).Replace("http://127.0.0.1:5100", host.Client.BaseAddress.ToString().TrimEnd('/')));

            var process = Process.Start(new ProcessStartInfo("mono", "ExecutionAgent.exe --console")
            {
                WorkingDirectory = folder,
                UseShellExecute = false,
                RedirectStandardInput = true,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            process.OutputDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.ErrorDataReceived += (s, e) => { lock (output) output.AppendLine(e.Data); };
            process.BeginOutputReadLine();
            process.BeginErrorReadLine();
            return process;
        }

        // Files already there (the agent's own) are kept.
        static void Copy(string from, string to)
        {
            foreach (var file in Directory.GetFiles(from, "*", SearchOption.AllDirectories))
            {
                var target = Path.Combine(to, file.Substring(from.Length).TrimStart(Path.DirectorySeparatorChar));
                Directory.CreateDirectory(Path.GetDirectoryName(target));
                if (!File.Exists(target))
                    File.Copy(file, target);
            }
        }
    }
}
