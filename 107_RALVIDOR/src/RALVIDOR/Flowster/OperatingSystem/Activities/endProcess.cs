/*
 * Ends Windows processes on a local or remote machine through WMI, as a workflow activity. Execute
 * decrypts the password, reads the bound arguments and passes them to KillExecutable.
 * KillExecutable connects to the machine's root\cimv2 namespace, queries Win32_process by name or
 * else by PID, and calls Terminate on every match. Failures set Output to false and are tracked;
 * they are rethrown only when StopOnError is set.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Management;
using System.Runtime.InteropServices;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    /// <summary>
    /// Designer, toolbox and description attributes control how the activity appears in the
    /// workflow editor; the run-time behaviour is all in Execute and KillExecutable.
    /// </summary>
    [global::System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.endProcessDesigner))]
    [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.CustomDescriptionAttribute("Terminates a process locally or remote")]
    [global::System.ComponentModel.DisplayName("End Process")]
    [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png")]
    [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreePathAttribute("Flowster Solutions/Windows Server")]
    [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowInToolboxAttribute(true)]
    public sealed class endProcess : RALVIDORActivityBase
    {
        public endProcess()
        {
        }

        /// <summary>
        /// Takes precedence over PID: when this is non-empty, PID is ignored and every process with
        /// this exact name is terminated.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Category("Parameters")]
        [global::System.ComponentModel.DisplayName("Process Name")]
        [global::System.ComponentModel.Description("The process name that will be terminated")]
        [global::System.ComponentModel.Browsable(true)]
        [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [global::System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Name { get; set; }

        /// <summary>
        /// Used only when Name is null or empty. The value is compared as a quoted string in the
        /// WQL query, not parsed as a number.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Category("Parameters")]
        [global::System.ComponentModel.DisplayName("Process PID")]
        [global::System.ComponentModel.Description("The process PID that will be terminated")]
        [global::System.ComponentModel.Browsable(true)]
        [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [global::System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PID { get; set; }

        /// <summary>
        /// Credentials are attached to the WMI connection only when both this and the decrypted
        /// password are not the empty string.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Category("Parameters")]
        [global::System.ComponentModel.DisplayName("Username")]
        [global::System.ComponentModel.Description("The username if the process should be executed on a remote machine. Not required when process should be executed localy")]
        [global::System.ComponentModel.Browsable(true)]
        [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [global::System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Required argument; it becomes the host part of the WMI path, so "srv01" gives
        /// \\srv01\root\cimv2.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.Activities.RequiredArgument()]
        [global::System.ComponentModel.Category("Parameters")]
        [global::System.ComponentModel.DisplayName("Machine")]
        [global::System.ComponentModel.Description("The ip or name of the machine where the process is running")]
        [global::System.ComponentModel.Browsable(true)]
        [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [global::System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Machine { get; set; }

        /// <summary>
        /// Holds an encrypted value, not plain text. Execute decrypts it with TripleDES and uses it
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [global::System.ComponentModel.DefaultValue("")]
        [global::System.ComponentModel.Category("Parameters")]
        [global::System.ComponentModel.DisplayName("Password")]
        [global::System.ComponentModel.Description("The username password if the process should be executed on a remote machine. Not required when process should be executed locally")]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this evaluates to a non-null value, it replaces Password and is decrypted the same
        /// way.
        /// </summary>
        [global::System.ComponentModel.Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [global::System.ComponentModel.Category("Parameters")]
        [global::System.ComponentModel.Browsable(true)]
        [global::System.ComponentModel.DisplayName("Password Binding")]
        [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [global::System.ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Set to true whenever KillExecutable returns without throwing, including when no process
        /// matched the query.
        /// </summary>
        [global::System.ComponentModel.Category("Read-Only Output")]
        [global::System.ComponentModel.DisplayName("Output status")]
        [global::System.ComponentModel.Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [global::RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDownAttribute(true)]
        [global::System.ComponentModel.Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        /// <summary>
        /// Makes a value usable inside a single-quoted WQL literal by doubling backslashes first,
        /// then putting a backslash before each single quote. Doing it in the other order would
        /// double the backslashes just added before quotes. Null is returned unchanged.
        /// </summary>
        private static string EscapeWql(string value)
        {
            if (value == null)
                return value;
            return value.Replace("\\", "\\\\").Replace("'", "\\'");
        }

        /// <summary>
        /// The domain argument is not read by this method. With no matches the loops do nothing,
        /// and the method returns normally.
        /// </summary>
        public void KillExecutable(string machine, string name, string username, string password, string domain, string pid)
        {
            try
            {
                string exeName = name;
                ConnectionOptions connection = new ConnectionOptions();
                connection.Username = username;
                connection.Password = password;

                string machineName = machine;
                // This scope carries no credentials, which fits the local case where the current
                // identity is used; it is replaced below only when both username and password are
                // given.
                ManagementScope theScope = new ManagementScope(@"\\" + machine + @"\root\cimv2");
                if (username != String.Empty && password != String.Empty)
                {
                    theScope = new ManagementScope(@"\\" + machineName + @"\root\cimv2", connection);

                }

                // The name branch is checked first, so when both a name and a PID are supplied,
                // only the name is used.
                if (exeName != String.Empty && exeName != null)
                {
                    // Matches by name across all instances; for example, three running
                    // "notepad.exe" processes produce three Terminate calls.
                    SelectQuery query = new SelectQuery("select * from Win32_process where name = '" + EscapeWql(exeName) + "'");

                    using (ManagementObjectSearcher searcher = new ManagementObjectSearcher(theScope, query))
                    {
                        // Each result is terminated in turn. An error on one item leaves later
                        // items untouched and propagates to Execute through the catch blocks
                        // below.
                        foreach (ManagementObject item in searcher.Get())
                        {
                            item.InvokeMethod("Terminate", null);
                        }
                    }

                }
                else if (pid != String.Empty && pid != null)
                {
                    // Because ProcessID is unique among running processes, this normally matches
                    // zero or one process.
                    SelectQuery query2 = new SelectQuery("select * from Win32_process where ProcessID = '" + EscapeWql(pid) + "'");

                    using (ManagementObjectSearcher searcher2 = new ManagementObjectSearcher(theScope, query2))
                    {
                        foreach (ManagementObject item in searcher2.Get())
                        {
                            item.InvokeMethod("Terminate", null);
                        }
                    }
                }
            }
            catch (ManagementException e)
            {
                throw e;
            }
            catch (COMException e)
            {
                throw e;
            }
        }

        /// <summary>
        /// Steps run in order: password decryption, argument reads, termination, then output. A
        /// failure at any step, decryption included, ends in the catch block with Output set to
        /// false.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared as a string; any value other than "Yes" skips the activity and
            // leaves Output unset.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string pass = "";

                    // The key comes from Globals.lsb and is shared by both branches. Decryption
                    // runs even for local calls that need no password.
                    if (PasswordBinding.Get(context) == null)
                    {
                        pass = Decrypt.TripleDES(Password, Globals.GetString((byte[])Globals.lsb));
                    }
                    else
                    {
                        pass = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString((byte[])Globals.lsb));
                    }

                    string name = Name.Get(context);
                    string pid = PID.Get(context);
                    string mach = Machine.Get(context);
                    string user = Username.Get(context);


                    // An empty domain is passed; the username alone is what goes into the
                    // connection options.
                    KillExecutable(mach, name, user, pass, "", pid);
                    // Success output is tracked only when TrackOutputs is "Yes", whereas errors
                    // below are tracked unconditionally.
                    Output.Set(context, true);
                    if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", "true", context);
                    }
                }
                catch (Exception ex)
                {
                    Output.Set(context, false);
                    string exceptionMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // Appends the full inner exception text, stack trace included, because
                    // ToString is used rather than Message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        exceptionMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    base.TrackData("", "Error : " + exceptionMessage, context);
                    // Without StopOnError the exception is swallowed, so the workflow continues
                    // and the only signal is Output false plus the tracked error. With it, a new
                    // Exception carrying only the message text is thrown, and the original
                    // exception type is lost.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionMessage);
                    }
                }

            }
        }

    }
}
