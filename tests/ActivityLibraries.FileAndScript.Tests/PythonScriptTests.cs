using System;
using System.IO;
using System.Security;
using RALVIDOR.Flowster.ActivityLibrary.PythonScript.Activities;
using RALVIDOR.Flowster.Common.DesignPool.ParameterEditors.Classes;
using Xunit;
using Encrypt = RALVIDOR.Helpers.Cryptography.Encrypt;

namespace ActivityLibraries.FileAndScript.Tests
{
    /// <summary>091, Python script run locally with IronPython.</summary>
    public class PythonScriptTests
    {
        [Fact]
        public void PythonScriptV5_runs_the_script_and_gives_its_output()
        {
            var run = Workflow.Run(new PythonScriptV5 { Scriptfield = "import math\nprint('root', int(math.sqrt(16)))", TrackOutputs = "Yes" });

            Assert.Equal("root 4\n", run["Output"]);
            Assert.Equal(0, run["ResultCode"]);
            Assert.Contains("PythonScriptV5 did execute successfully.", run.AllTracked);
        }

        [Fact]
        public void Script_passwords_are_inserted_and_masked_in_the_tracked_script()
        {
            var activity = new PythonScriptV5 { Scriptfield = "print('$using:pw'.upper())" };
            activity.Passwords.Add(new NamePasswordPair { Name = "pw", Password = Encrypt.TripleDES("secret", Key()) });

            var run = Workflow.Run(activity);

            Assert.Equal("SECRET\n", run["Output"]);
            Assert.Contains("print('********'.upper())", run.AllTracked);
            Assert.DoesNotContain("secret", run.AllTracked);
        }

        [Fact]
        public void Failing_empty_stderr_and_unreachable_remote_scripts_give_their_result_codes()
        {
            var failed = Workflow.Run(new PythonScriptV5 { Scriptfield = "raise ValueError('bad value')" });
            Assert.Equal("error: bad value", failed["Output"]);
            Assert.Equal(1, failed["ResultCode"]);

            var empty = Workflow.Run(new PythonScriptV5 { Scriptfield = "  " });
            Assert.Equal("Error", empty["Output"]);
            Assert.Equal(1, empty["ResultCode"]);

            var warned = Workflow.Run(new PythonScriptV5 { Scriptfield = "import sys\nprint('out')\nprint('warn', file=sys.stderr)" });
            Assert.Equal("Output:" + Environment.NewLine + "out\n" + Environment.NewLine + "Errors:" + Environment.NewLine + "warn\n", warned["Output"]);
            Assert.Equal(0, warned["ResultCode"]);

            var remote = Workflow.Run(new PythonScriptV5 { Scriptfield = "print(1)", ComputerName = "127.0.0.1", Username = "user", ShareFolderLocation = Path.GetTempPath(), PythonLocation = "python.exe", TrackOutputs = "Yes" });
            Assert.Equal("Error", remote["Output"]);
            Assert.Equal(1, remote["ResultCode"]);
            Assert.Contains("script could not be executed", remote.AllTracked);
        }

        [Fact]
        public void Bad_settings_are_errors_unless_StopOnError_is_No()
        {
            Assert.Throws<Exception>(() => Workflow.Run(new PythonScriptV5 { Scriptfield = "print(1)", ComputerName = "host", DeleteFiles = "maybe" }));

            var run = Workflow.Run(new PythonScriptV5 { Scriptfield = "print(1)", PasswordBinding = "not encrypted", StopOnError = "No" });
            Assert.Contains("An error has occurred in method 'Execute'", run.AllTracked);
        }

        [Fact]
        public void Disabled_activity_runs_nothing()
        {
            Assert.Empty(Workflow.Run(new PythonScriptV5 { Enabled = "No", Scriptfield = "print(1)" }).Outputs);
        }

        // The key passwords are encrypted under (RALVIDOR.Globals, as the password editor does).
        private static SecureString Key()
        {
            var key = new SecureString();
            foreach (char c in "LSB_KEY_PLACEHOLDER")
            {
                key.AppendChar(c);
            }
            return key;
        }
    }
}
