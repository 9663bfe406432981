/*
 * Drives the 1Password command-line tool by starting one child process for each call. SignInAsync
 * writes the email, password and secret key to stdin and keeps the trimmed stdout as a session
 * token. The get, list and create methods run with useSession, which puts that token into the
 * child's environment; without a prior sign-in, no token variable is set. Newtonsoft deserializes
 * each command's JSON stdout into the model classes below.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Threading.Tasks;
using Newtonsoft.Json;

namespace RALVIDOR.Flowster.ActivityLibrary.OnePassword.Classes
{
    /// <summary>
    /// Client for interacting with 1Password CLI
    /// </summary>
    public class OnePasswordClient
    {
        private readonly string _cliPath;
        private readonly string _account;
        /// <summary>
        /// Set only by a successful SignInAsync; it stays null until then.
        /// </summary>
        private string _sessionToken;

        public OnePasswordClient(string cliPath = "op", string account = null)
        {
            _cliPath = cliPath;
            _account = account;
        }

        /// <summary>
        /// Sign in to 1Password
        /// </summary>
        public async Task<string> SignInAsync(string email, string password, string secretKey = null)
        {
            var args = "signin --raw";
            if (!string.IsNullOrEmpty(_account))
                args += $" --account {QuoteArgument(_account)}";

            var result = await ExecuteCommandAsync(args, email, password, secretKey);
            // Output counts as success only if it is non-empty and lacks the case-sensitive
            // substring "error". A non-zero exit code has already thrown inside
            // ExecuteCommandAsync.
            if (!string.IsNullOrEmpty(result) && !result.Contains("error"))
            {
                _sessionToken = result.Trim();
                return _sessionToken;
            }

            throw new Exception($"Sign in failed: {result}");
        }

        /// <summary>
        /// Get item from 1Password
        /// </summary>
        public async Task<OnePasswordItem> GetItemAsync(string itemName)
        {
            // QuoteArgument keeps names with spaces or quotes together as one argument.
            var result = await ExecuteCommandAsync($"item get {QuoteArgument(itemName)} --format json", null, null, null, true);
            return JsonConvert.DeserializeObject<OnePasswordItem>(result);
        }

        /// <summary>
        /// Get all items from vault
        /// </summary>
        public async Task<List<OnePasswordItem>> GetItemsAsync(string vault = null)
        {
            var args = "item list --format json";
            if (!string.IsNullOrEmpty(vault))
                args += $" --vault {QuoteArgument(vault)}";

            var result = await ExecuteCommandAsync(args, null, null, null, true);
            return JsonConvert.DeserializeObject<List<OnePasswordItem>>(result);
        }

        /// <summary>
        /// Create new item
        /// </summary>
        public async Task<OnePasswordItem> CreateItemAsync(OnePasswordItemTemplate template)
        {
            var json = JsonConvert.SerializeObject(template);
            // GetTempFileName creates an empty file. The finally block deletes it even if the
            // command or the deserialization throws.
            var tempFile = Path.GetTempFileName();
            
            try
            {
                File.WriteAllText(tempFile, json);
                // The temp path is wrapped in plain quotes here rather than passed through
                // QuoteArgument.
                var result = await ExecuteCommandAsync($"item create --template \"{tempFile}\" --format json", null, null, null, true);
                return JsonConvert.DeserializeObject<OnePasswordItem>(result);
            }
            finally
            {
                if (File.Exists(tempFile))
                    File.Delete(tempFile);
            }
        }

        /// <summary>
        /// Wraps a value in double quotes using Windows argument-parsing rules. Backslashes are
        /// counted and held back. Before a quote they are doubled plus one, to escape the quote;
        /// before other characters they are written as they are; at the end they are doubled so
        /// they cannot escape the closing quote. Example: a\"b becomes "a\\\"b", and C:\dir\
        /// becomes "C:\dir\\". Null gives "".
        /// </summary>
        private static string QuoteArgument(string value)
        {
            var builder = new StringBuilder("\"");
            var backslashes = 0;
            foreach (var c in value ?? string.Empty)
            {
                if (c == '\\')
                {
                    backslashes++;
                    continue;
                }

                if (c == '"')
                    builder.Append('\\', backslashes * 2 + 1);
                else
                    builder.Append('\\', backslashes);

                backslashes = 0;
                builder.Append(c);
            }

            builder.Append('\\', backslashes * 2);
            builder.Append('"');
            return builder.ToString();
        }

        /// <summary>
        /// Each input is written as one line, in order, stopping at the first empty one. A non-zero
        /// exit throws with the stderr text; otherwise stdout is returned unchanged.
        /// </summary>
        private async Task<string> ExecuteCommandAsync(string arguments, string input1 = null, string input2 = null, string input3 = null, bool useSession = false)
        {
            var startInfo = new ProcessStartInfo
            {
                FileName = _cliPath,
                Arguments = arguments,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                RedirectStandardInput = true,
                UseShellExecute = false,
                CreateNoWindow = true
            };

            // Add session token to environment if available
            if (useSession && !string.IsNullOrEmpty(_sessionToken))
            {
                // The token goes only into this child's environment, not into the current process.
                startInfo.EnvironmentVariables["OP_SESSION_TOKEN"] = _sessionToken;
            }

            using (var process = Process.Start(startInfo))
            {
                if (!string.IsNullOrEmpty(input1))
                {
                    await process.StandardInput.WriteLineAsync(input1);
                    if (!string.IsNullOrEmpty(input2))
                    {
                        await process.StandardInput.WriteLineAsync(input2);
                        if (!string.IsNullOrEmpty(input3))
                            await process.StandardInput.WriteLineAsync(input3);
                    }
                }
                // Closing stdin even when nothing was written gives the child end-of-input, so it
                // does not wait for more lines.
                process.StandardInput.Close();

                var output = await process.StandardOutput.ReadToEndAsync();
                // stderr is read only after stdout has ended, and it is used only in the exception
                // message.
                var error = await process.StandardError.ReadToEndAsync();
                process.WaitForExit();

                if (process.ExitCode != 0)
                    throw new Exception($"1Password CLI error: {error}");

                return output;
            }
        }
    }

    /// <summary>
    /// 1Password item model
    /// </summary>
    public class OnePasswordItem
    {
        /// <summary>
        /// Newtonsoft matches JSON keys to these properties without regard to case. Keys that have
        /// no property here are dropped.
        /// </summary>
        public string Id { get; set; }
        public string Title { get; set; }
        public string Category { get; set; }
        public OnePasswordVault Vault { get; set; }
        public List<OnePasswordField> Fields { get; set; }
    }

    public class OnePasswordVault
    {
        public string Id { get; set; }
        public string Name { get; set; }
    }

    public class OnePasswordField
    {
        public string Id { get; set; }
        public string Label { get; set; }
        public string Type { get; set; }
        public string Value { get; set; }
    }

    /// <summary>
    /// Template for creating new items
    /// </summary>
    public class OnePasswordItemTemplate
    {
        /// <summary>
        /// Serialized with default settings, so unset properties are written to the template file
        /// as JSON null.
        /// </summary>
        public string Title { get; set; }
        public string Category { get; set; }
        public string Vault { get; set; }
        public List<OnePasswordField> Fields { get; set; }
    }
}
