/*
 * Triggers Windows Update on a local or remote server, waits for it to finish, and then reports
 * whether a restart is needed. Execute decrypts the password and impersonates the given domain
 * account. It then uses WMI process creation to run wuauclt detect, update and install commands on
 * the target, pausing briefly between them. Next it hands checkProgress to a bookmark thread,
 * which polls the Auto Update registry key until no install is flagged as running. That thread
 * then reads the reboot policy from the target's registry, writes both outputs through the
 * bookmark and resumes the workflow.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;
using Microsoft.Win32;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.IO;
using System.Management;
using System.Threading;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Install Missing Updates 2012+")]
    [CustomDescriptionAttribute("Installs all the missing updates for 2012+ Servers")]
    [ActivityTreePath("Flowster Solutions/Windows Server/2012")]
    [Designer(typeof(InstallMissingUpdatesDesigner))]
    [ShowInToolbox(false)]
    public sealed class InstallMissingUpdates2012 : RALVIDORActivityBase
    {
        /// <summary>
        /// Allows the activity to idle, which the bookmark created in Execute depends on, since
        /// that bookmark is resumed later from another thread.
        /// </summary>
        public InstallMissingUpdates2012()
        {
            _CanInduceIdle = true;
        }

        //Inputs
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description(@"Enter the username with domain (example: ""domain\user"")")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> username { get; set; }

        [Description("Enter password for connection")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer name")]
        [Description("Enter computer name or IP, if not specified localhost will be used. E.g. '10.10.10.10'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        //Outputs
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE. Please check C:\\Windows\\WindowsUpdate.log file to see in real time the updates activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output restart needed")]
        [Description("Outputs TRUE if a system restart is needed for the update to be finished, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> OutputRestartNeeded { get; set; }

        /// <summary>
        /// Opens HKLM on the named host through the remote registry and looks under
        /// Policies\Microsoft\Windows for WindowsUpdate\AU. When that key exists, the result is
        /// whether its NoAutoRebootWithLoggedOnUsers value, read as an int, equals 0: a value of 1
        /// gives false and 0 gives true. When the AU subkey is absent, the values of the Windows
        /// policy key are written to the console and true is returned.
        /// </summary>
        private Boolean isRebootable(string hostname)
        {
            RegistryKey remoteRegistryKey = null;
            try
            {
                remoteRegistryKey = RegistryKey.OpenRemoteBaseKey(RegistryHive.LocalMachine, hostname).OpenSubKey(@"SOFTWARE\Policies\Microsoft\Windows\");
            }
            catch (IOException ex)
            {
                // Only IOException is handled here, and it is written to the console.
                Console.WriteLine("{0}: {1}", ex.GetType().Name, ex.Message);
            }
            RegistryKey regKey0 = remoteRegistryKey.OpenSubKey(@"WindowsUpdate\AU");
            if (regKey0 != null)
            {
                return ((int)regKey0.GetValue("NoAutoRebootWithLoggedOnUsers") == 0);
            }
            Console.WriteLine("\nThere are {0} values for {1}.", remoteRegistryKey.SubKeyCount.ToString(), remoteRegistryKey.Name);
            // Display the value for each value name.
            foreach (string valueName in remoteRegistryKey.GetValueNames())
            {
                Console.WriteLine("{0,-20}: {1}", valueName, remoteRegistryKey.GetValue(valueName).ToString());
            }
            remoteRegistryKey.Close();
            return true;
        }

        /// <summary>
        /// Opens HKLM of the machine running the activity. On a 64-bit OS it picks the 64-bit view
        /// so a 32-bit process is not redirected to the WOW6432Node copy. A null or empty path
        /// returns the hive root; otherwise OpenSubKey returns null when the subkey is missing.
        /// </summary>
        private static RegistryKey GetRegistryKey(string keyPath)
        {
            RegistryKey localKey = RegistryKey.OpenBaseKey(RegistryHive.LocalMachine,
                Environment.Is64BitOperatingSystem ? RegistryView.Registry64 : RegistryView.Registry32
            );

            if (!string.IsNullOrEmpty(keyPath))
            {
                return localKey.OpenSubKey(keyPath);
            }

            return localKey;
        }

        /// <summary>
        /// Reads one value from the local HKLM key that GetRegistryKey returns for keyPath.
        /// </summary>
        private static object GetRegistryValue(string keyPath, string keyName)
        {
            return GetRegistryKey(keyPath).GetValue(keyName);
        }

        /// <summary>
        /// Reads the InstallInProgress value under WindowsUpdate\Auto Update through
        /// GetRegistryKey, and any nonzero int means an install is running. If the key is missing
        /// the method reports false, which ends the polling loop in checkProgress.
        /// </summary>
        private static Boolean isInProgress(string hostname)
        {
            RegistryKey regKey = null;
            regKey = GetRegistryKey(@"SOFTWARE\Microsoft\Windows\CurrentVersion\WindowsUpdate\Auto Update");
            if (regKey != null)
            {
                string[] subkeyNames = regKey.GetSubKeyNames();

                return ((int)regKey.GetValue("InstallInProgress") != 0);
            }
            return false;
        }

        /// <summary>
        /// Starts a process on the target by calling the WMI Win32_Process.Create method in
        /// root\CIMV2 with the given account, impersonation and packet-privacy encryption. Returns
        /// "ReturnValue: " followed by Create's status code (0 means success in WMI), or the
        /// ManagementException message. Other exception types propagate to the caller.
        /// </summary>
        public static string RunExecutable(string machine, string executable, string username, string password, string domain)
        {
            try
            {
                ConnectionOptions connectionOptions = new ConnectionOptions();
                connectionOptions.Username = username;
                connectionOptions.Password = password;
                connectionOptions.Impersonation = ImpersonationLevel.Impersonate;
                connectionOptions.Authentication = AuthenticationLevel.PacketPrivacy;

                // Builds the namespace path from the machine name, e.g. machine srv01 gives
                // \\srv01\root\CIMV2.
                ManagementScope scope = new ManagementScope("\\\\" + machine + "\\root\\CIMV2", connectionOptions);
                ManagementPath path = new ManagementPath("Win32_Process");
                ManagementClass wmi = new ManagementClass(scope, path, null);

                ManagementBaseObject inParams = wmi.GetMethodParameters("Create");
                inParams["CommandLine"] = executable;

                ManagementBaseObject getOutput = wmi.InvokeMethod("Create", inParams, null);
                string result = getOutput["ReturnValue"].ToString();
                return "ReturnValue: " + result;
            }
            catch (ManagementException err)
            {
                return err.Message;
            }
        }

        /// <summary>
        /// Runs wuauclt through cmd with /resetauthorization plus one switch, e.g. command
        /// DetectNow gives "cmd /c wuauclt /resetauthorization /DetectNow".
        /// </summary>
        private void ExecuteWUAUCTL(string machineName, string command, string username, string password, string domain)
        {
            RunExecutable(machineName, "cmd /c wuauclt /resetauthorization /" + command, username, password, domain);
        }

        public Boolean impersonationStart(string username, string password)
        {
            try
            {
                string samAccountName = username.Substring(username.IndexOf("\\") + 1);
                string domain = username.Substring(0, username.IndexOf("\\"));
                string logonType = ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
                string logonProvider = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();

                impers = new Impersonation();
                // The enum names are parsed back to their numeric values, which is the form
                // Impersonation.start takes.
                int lType = (int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), logonType);
                int lProvider = (int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), logonProvider);
                return impers.start(samAccountName, domain, password, lType, lProvider, impers.accessToken);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Ends the impersonation held in impers; returns false when none was started or when
        /// stopping threw.
        /// </summary>
        public Boolean impersonationStop()
        {
            try
            {
                if (impers != null)
                {
                    return impers.stop();
                }
            }
            catch { }

            return false;
        }

        Impersonation impers;

        protected override void Execute(NativeActivityContext context)
        {
            // Nothing runs and no output is set unless Enabled is Yes.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                //Get a Bookmark ID
                string bookmarkId = CreateBookmark(context);
                try
                {
                    username.Get(context);

                    string vaultPassword = string.Empty;
                    // The password is decrypted only when a username is given. A null
                    // PasswordBinding falls back to the designer-entered Password property, and
                    // both are decrypted with the key from Globals.
                    if (!string.IsNullOrWhiteSpace(username.Get(context)))
                    {
                        vaultPassword = "";
                        if (PasswordBinding.Get(context) == null)
                        {
                            vaultPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                        }
                        else
                        {
                            vaultPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }
                    }

                    // A missing username, or a password that decrypts to blank, stops here before
                    // any connection is attempted.
                    if (string.IsNullOrWhiteSpace(username.Get(context)) || string.IsNullOrWhiteSpace(vaultPassword))
                    {
                        throw new Exception("Please specify the user credentials");
                    }

                    // A blank computer name targets localhost.
                    string computerName = string.IsNullOrWhiteSpace(ComputerName.Get(context)) ? "localhost" : ComputerName.Get(context);
                    // Impersonation must succeed before the WMI calls; a false result is reported
                    // as invalid credentials.
                    if (!impersonationStart(username.Get(context), vaultPassword))
                    {
                        throw new Exception("Invalid credentials");
                    }

                    // Detect, update and install are sent in that order, with pauses of 300, 300
                    // and 500 ms after them. The username goes in as typed, domain part included,
                    // and the domain argument is empty.
                    ExecuteWUAUCTL(computerName, "DetectNow", username.Get(context), vaultPassword, "");
                    Thread.Sleep(300);
                    ExecuteWUAUCTL(computerName, "UpdateNow", username.Get(context), vaultPassword, "");
                    Thread.Sleep(300);
                    ExecuteWUAUCTL(computerName, "InstallNow", username.Get(context), vaultPassword, "");
                    Thread.Sleep(500);
                    // Control returns to the workflow runtime while checkProgress runs on a
                    // separate thread and later resumes bookmarkId with the outputs.
                    BookmarkThread(context.WorkflowInstanceId, bookmarkId, () =>
                    {
                        checkProgress(computerName, bookmarkId);
                    });
                }
                catch (Exception ex)
                {
                    // On any failure Output is set to false and the bookmark is resumed at once,
                    // so the workflow does not stay idle waiting for checkProgress.
                    impersonationStop();
                    Output.Set(context, false);
                    ResumeBookmark(bookmarkId);
                    //Get entire error and track it
                    string errorStr = @"An error has occurred. The error is """ + ex.Message.ToString() + "\"";
                    // The inner exception's full text, stack trace included, is appended when
                    // present.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorStr += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorStr, context);
                    //If the user chose so, throw an exception in order to terminate the workflow
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrowing with the combined message ends the workflow only when
                        // StopOnError is Yes; otherwise the error is only tracked.
                        throw new Exception(errorStr);
                    }
                }
            }
        }

        /// <summary>
        /// Polls every 300 ms for as long as isInProgress reports an install running, then reads
        /// the reboot policy of the target. Outputs are written through the bookmark rather than
        /// the context because this runs after Execute has returned. Any exception is handed to the
        /// bookmark so it surfaces in the workflow rather than on this thread.
        /// </summary>
        private void checkProgress(string computerName, string bookmarkId)
        {
            try
            {
                bool inProgress = false;
                string cName = computerName;
                while (!inProgress)
                {
                    // inProgress holds the negation here: it becomes true, ending the loop, once
                    // no install is flagged.
                    inProgress = !isInProgress(cName);
                    Thread.Sleep(300);
                }
                Boolean restartNeeded = isRebootable(computerName);
                BookmarkSetValue(bookmarkId, OutputRestartNeeded, restartNeeded);
                BookmarkSetValue(bookmarkId, Output, true);

                //Resume the workflow
                ResumeBookmark(bookmarkId);
            }
            catch (Exception ex)
            {
                BookmarkThrowException(bookmarkId, ex);
            }
        }
    }
}
