using System;
using System.Collections.Generic;
using System.IO;
using RALVIDOR.Flowster.ActivityLibrary.OnePassword.Activities;
using Xunit;

namespace ActivityLibraries.Rest2.Tests
{
    /// <summary>114, 1Password item through the op command-line tool (a small op on PATH answering as op does).</summary>
    public class OnePasswordTests : IDisposable
    {
        private readonly string path = Environment.GetEnvironmentVariable("PATH");
        private readonly string log = Path.GetTempFileName();

        public OnePasswordTests()
        {
            string folder = Path.Combine(Path.GetDirectoryName(new Uri(typeof(OnePasswordTests).Assembly.CodeBase).LocalPath), "OnePassword");
            // The build copies the script without its execute bit.
            System.Diagnostics.Process.Start("chmod", "+x \"" + Path.Combine(folder, "op") + "\"").WaitForExit();
            Environment.SetEnvironmentVariable("PATH", folder + Path.PathSeparator + path);
            Environment.SetEnvironmentVariable("OP_TEST_LOG", log);
        }

        public void Dispose()
        {
            Environment.SetEnvironmentVariable("PATH", path);
        }

        private static Workflow Get(string item, string password)
        {
            return Workflow.Run(new Get1PasswordItem { Password = Service.Secret(password), StopOnError = "No" },
                new Dictionary<string, object> { { "Account", "team" }, { "Email", "ann@example.org" }, { "ItemName", item } });
        }

        [Fact]
        public void Get1PasswordItem_signs_in_and_returns_the_item_json()
        {
            var run = Get("GitHub", "pw1");

            Assert.Equal("Success", run["Status"]);
            Assert.Contains("\"Value\": \"hunter2\"", (string)run["ItemJson"]);
            string[] calls = File.ReadAllLines(log);
            Assert.Equal("signin --raw --account team session=", calls[0]);
            Assert.Equal("item get GitHub --format json session=tok-abc", calls[1]);
        }

        [Fact]
        public void A_refused_sign_in_or_unknown_item_sets_status_Error_with_op_message()
        {
            var refused = Get("GitHub", "wrong");
            Assert.Equal("Error", refused["Status"]);
            Assert.Contains("401 Unauthorized", (string)refused["ItemJson"]);

            var unknown = Get("Nothing", "pw1");
            Assert.Equal("Error", unknown["Status"]);
            Assert.Contains("isn't an item", (string)unknown["ItemJson"]);
        }
    }
}
