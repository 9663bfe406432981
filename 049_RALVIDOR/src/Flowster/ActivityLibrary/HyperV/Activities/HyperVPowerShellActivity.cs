/*
 * Runs a PowerShell command in a child powershell.exe process and returns its standard output as
 * text. Execute reads the inputs through ExecutePowerShell, which decrypts the stored password and
 * starts the process. BuildPowerShellArgs builds the script for that process. When a remote
 * computer and a username are given, it wraps the command in Invoke-Command with a PSCredential
 * built from those credentials. In every other case it runs the command locally. Execute sets
 * Output and Success, tracks the result, and on failure sets Success to false and rethrows only
 * when StopOnError is Yes.
 */
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Diagnostics;
using System.Text;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Classes;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.PsScript.png")]
    [DisplayName("Hyper-V PowerShell")]
    [CustomDescription("Execute Hyper-V PowerShell cmdlets")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV/V4")]
    [Designer(typeof(HyperVPowershellDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVPowerShellActivity : RALVIDORActivityBase
    {
        // Input Parameters
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Computer Name")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        [Category("Parameters")]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// A plain property rather than a workflow argument, holding an encrypted string that
        /// ExecutePowerShell decrypts with Decrypt.TripleDES each time the activity runs.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Command")]
        [Description("PowerShell command to execute (e.g., Get-VM, Start-VM -Name 'VMName')")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Command { get; set; }


        // Output Parameters
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<string> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Success")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Success { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var result = ExecutePowerShell(context);
                    Output.Set(context, result);
                    Success.Set(context, true);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Success", "True", context);
                        TrackData("Output", result, context);
                    }
                }
                catch (Exception ex)
                {
                    // Success is set to false before tracking, and Output is left unassigned on
                    // failure.
                    Success.Set(context, false);
                    var error = "PowerShell execution failed: " + ex.Message;
                    TrackData("", error, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error, ex);
                    }
                }
            }
        }

        private string ExecutePowerShell(NativeActivityContext context)
        {
            // A null computer name becomes "localhost", which sends BuildPowerShellArgs down the
            // local path.
            var computerName = ComputerName.Get(context) ?? "localhost";
            var command = Command.Get(context);
            var username = Username.Get(context);
            // An empty or missing password stays null, and EscapeSingleQuoted later turns it into
            // an empty quoted string.
            var password = !string.IsNullOrEmpty(Password)
                ? Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb))
                : null;

            using (var process = Process.Start(new ProcessStartInfo
            {
                FileName = "powershell.exe",
                Arguments = BuildPowerShellArgs(computerName, command, username, password),
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true,
                CreateNoWindow = true
            }))
            {
                // Both streams are read to the end before WaitForExit, so ExitCode is only read
                // after the process has finished.
                var output = process.StandardOutput.ReadToEnd();
                var error = process.StandardError.ReadToEnd();
                process.WaitForExit();

                // Failure requires both a nonzero exit code and some stderr text; exit code 1 with
                // empty stderr returns the output as success, and stderr text with exit code 0 is
                // ignored.
                if (process.ExitCode != 0 && !string.IsNullOrEmpty(error))
                {
                    throw new Exception($"PowerShell error: {error}");
                }

                return output;
            }
        }

        private string BuildPowerShellArgs(string computerName, string command, string username, string password)
        {
            var sb = new StringBuilder();
            // The whole script goes into one double-quoted -Command argument, which is closed
            // after the if/else.
            sb.Append("-Command \"");

            // The remote form needs both a name other than "localhost" and a username; for example
            // "HV01" with no username runs the command locally, unchanged.
            if (computerName != "localhost" && !string.IsNullOrEmpty(username))
            {
                sb.Append($"$cred = New-Object System.Management.Automation.PSCredential('{EscapeSingleQuoted(username)}', (ConvertTo-SecureString '{EscapeSingleQuoted(password)}' -AsPlainText -Force)); ");
                // The doubled braces in the interpolated string produce literal { } around the
                // script block, and the command text is inserted as given, without escaping.
                sb.Append($"Invoke-Command -ComputerName '{EscapeSingleQuoted(computerName)}' -Credential $cred -ScriptBlock {{ {command} }}");
            }
            else
            {
                sb.Append(command);
            }

            sb.Append("\"");
            return sb.ToString();
        }

        private static string EscapeSingleQuoted(string value)
        {
            // Doubles single quotes so that the value stays inside a PowerShell single-quoted
            // literal; "O'Neil" becomes "O''Neil", and null becomes an empty string.
            return (value ?? "").Replace("'", "''");
        }
    }
}
