using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.IO.Pipes;
using System.Management.Automation;
using System.Security.Cryptography;
using System.Text;
using Newtonsoft.Json;
using Xunit;

namespace PSV7Helper.Tests
{
    // Plays the caller's side (psv7 activity, 122): it writes the AES-encrypted script file, starts
    // PSV7HelperConsole with a pipe name, sends the length-prefixed encrypted ScriptParameters JSON,
    // then reads "RESULT:"/"ERROR:" messages until the helper closes the pipe.
    public class HelperPipeTests
    {
        static readonly byte[] Key = Encoding.UTF8.GetBytes("KEY_PLACEHOLDER_");
        static readonly byte[] IV = Encoding.UTF8.GetBytes("IV_PLACEHOLDER__");

        [Fact]
        public void Script_output_comes_back_as_serialized_results()
        {
            var messages = RunHelper("param($Name) \"Hello $Name from $where\"; 6 * 7",
                new Dictionary<string, List<string>> { ["Name"] = new List<string> { "Flowster" } },
                new Dictionary<string, object> { ["where"] = "pwsh" });

            Assert.Equal(2, messages.Count);
            Assert.All(messages, m => Assert.Equal("RESULT", m.Key));
            Assert.Equal("Hello Flowster from pwsh", PSSerializer.Deserialize(messages[0].Value).ToString());
            Assert.Equal(42, Convert.ToInt32(PSSerializer.Deserialize(messages[1].Value)));
        }

        [Fact]
        public void Script_errors_come_back_as_error_messages()
        {
            var messages = RunHelper("Write-Error 'disk missing'; 'after'",
                new Dictionary<string, List<string>>(), new Dictionary<string, object>());

            Assert.Contains(messages, m => m.Key == "RESULT" && PSSerializer.Deserialize(m.Value).ToString() == "after");
            Assert.Contains(messages, m => m.Key == "ERROR" && m.Value == "disk missing");
        }

        static List<KeyValuePair<string, string>> RunHelper(string script, Dictionary<string, List<string>> psParams, Dictionary<string, object> sessionVariables)
        {
            string scriptPath = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName() + ".ps1");
            File.WriteAllBytes(scriptPath, Encrypt(script));
            string pipeName = "ProcessPipe_test_" + Guid.NewGuid().ToString("N");
            var parameters = new { WfInstanceId = Guid.NewGuid().ToString(), Script = scriptPath, RemoteConnectionPort = 0,
                RemoteMachine = (string)null, RemoteUser = (string)null, RemotePassword = (string)null,
                RunAsDifferentUser = false, RunOnRemoteMachine = false, PSParams = psParams, SessionVariables = sessionVariables };

            var messages = new List<KeyValuePair<string, string>>();
            using (var pipe = new NamedPipeServerStream(pipeName, PipeDirection.InOut, 1, PipeTransmissionMode.Byte, PipeOptions.Asynchronous))
            using (var process = Process.Start(new ProcessStartInfo("dotnet", "\"" + HelperPath() + "\" " + pipeName) { UseShellExecute = false }))
            {
                try
                {
                    Assert.True(pipe.WaitForConnectionAsync().Wait(30000), "helper did not connect");
                    Write(pipe, Encoding.UTF8.GetBytes(Convert.ToBase64String(Encrypt(JsonConvert.SerializeObject(parameters)))));
                    byte[] body;
                    while ((body = Read(pipe)) != null)
                    {
                        string[] parts = Encoding.UTF8.GetString(body).Split(new[] { ':' }, 2);
                        messages.Add(new KeyValuePair<string, string>(parts[0], parts[1]));
                    }
                    Assert.True(process.WaitForExit(60000), "helper did not exit");
                }
                finally
                {
                    if (!process.HasExited) process.Kill();
                    File.Delete(scriptPath);
                }
            }
            return messages;
        }

        static void Write(Stream pipe, byte[] message)
        {
            pipe.Write(BitConverter.GetBytes(message.Length), 0, 4);
            pipe.Write(message, 0, message.Length);
            pipe.Flush();
        }

        static byte[] Read(Stream pipe)
        {
            byte[] length = new byte[4];
            if (pipe.ReadAtLeast(length, 4, throwOnEndOfStream: false) < 4) return null;
            byte[] body = new byte[BitConverter.ToInt32(length, 0)];
            pipe.ReadExactly(body);
            return body;
        }

        static byte[] Encrypt(string text)
        {
            using (var aes = Aes.Create())
            {
                return aes.CreateEncryptor(Key, IV).TransformFinalBlock(Encoding.UTF8.GetBytes(text), 0, Encoding.UTF8.GetByteCount(text));
            }
        }

        static string HelperPath()
        {
            var dir = new DirectoryInfo(AppContext.BaseDirectory);
            while (!Directory.Exists(Path.Combine(dir.FullName, "137_PSV7HelperConsole"))) dir = dir.Parent;
            string configuration = AppContext.BaseDirectory.Contains(Path.DirectorySeparatorChar + "Release" + Path.DirectorySeparatorChar) ? "Release" : "Debug";
            return Path.Combine(dir.FullName, "137_PSV7HelperConsole", "bin", configuration, "net10.0", "PSV7HelperConsole.dll");
        }
    }
}
