using RALVIDOR.Helpers.Cryptography;
namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
    using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
    using System;
    using System.Activities;
    using System.Activities.Presentation.PropertyEditing;
    using System.Collections.ObjectModel;
    using System.ComponentModel;
    using System.Management;
    using System.Runtime.InteropServices;

    [ActivityTreeIcon("TalveNix.Common.Resources.Images.cmdline_16x16.png"),
    DisplayName("Run Program"), CustomDescription("Runs a program locally or remote"),
    ActivityTreePath("Flowster Solutions/Windows Server"), Designer(typeof(runProgramDesigner)),
    ShowInToolbox(true)]
    public sealed class runProgram : RALVIDORActivityBase
    {
        public runProgram()
        {
        }

        [DefaultValue(""), Category("Parameters"), DisplayName("Process"), Description("The process path or name of the process(executable). Only process name if can be found directly in System32 folder"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<string> Process { get; set; }

        [DefaultValue(""), Category("Parameters"), DisplayName("Username"), Description("The username if the process should be executed on a remote machine. Not required when process should be executed locally"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        [DefaultValue(""), Category("Parameters"), DisplayName("Machine"), Description("The ip or name of the machine where to execute the process"), Browsable(true), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor)), RequiredArgument]
        public InArgument<string> Machine { get; set; }

        [DefaultValue(""), Category("Parameters"), DisplayName("Password"), Description("The username password if the process should be executed on a remote machine. Not required when process should be executed locally"), Browsable(true), Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)"), Browsable(true), Category("Parameters"), DisplayName("Password Binding"), ShowDropDown(true), Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        [Category("Read-Only Output"), DisplayName("Output"), Description("Collection with WMI return value and PID"), ShowDropDown(true), Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> Output { get; set; }

        // Run an executable by using WMI
        public Collection<string> RunExecutable(string machine, string executable, string username, string password, string domain)
        {
            // Returns two strings in fixed order: [0] the Win32_Process.Create return code, [1]
            // the process ID. WMI and COM errors reach the caller.
            try
            {
                Collection<string> retVal;

                // Build an impersonation object
                ConnectionOptions impersonationObj = new ConnectionOptions();
                impersonationObj.Username = username;
                impersonationObj.Password = password;

                // Create a WMI scope to the target server.  The
                // impersonation parameters are not supplied if no credentials are given.
                ManagementScope scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", machine));

                // Credentials are attached only when neither value equals the empty string, which
                // lets local runs work because WMI refuses explicit credentials on local
                // connections.
                if (username != string.Empty && password != string.Empty)
                {
                    scope = new ManagementScope(string.Format("\\\\{0}\\root\\cimv2", machine), impersonationObj);
                }
                // Create a path to the Win32_Process class
                ManagementPath path = new ManagementPath("Win32_Process");

                // Create a management class using the path, scope, and options
                // specified in the preceding steps
                ManagementClass processClass = new ManagementClass(scope, path, null);

                // Create a management class to start a process
                ManagementClass startupInfo = new ManagementClass("Win32_ProcessStartup");
                // Binds the startup object to the same target as the process class.
                startupInfo.Scope = scope;
                // 1 asks for a normally shown window.
                startupInfo["ShowWindow"] = 1;

                // Get input parameters for the Create method
                ManagementBaseObject inputParameters = processClass.GetMethodParameters("Create");
                // The whole string becomes the command line, so arguments can follow the
                // executable.
                inputParameters["CommandLine"] = executable;
                inputParameters["ProcessStartupInformation"] = startupInfo;

                // Execute the method
                ManagementBaseObject outParams = processClass.InvokeMethod("Create", inputParameters, null);

                // Return the results
                retVal = new Collection<string> { outParams["ReturnValue"].ToString(), outParams["ProcessId"].ToString() };

                // A return code of 0 means the process was created. The process ID only counts in
                // that case.
                return retVal;
            }
            catch (ManagementException ex)
            {
                throw ex;
            }
            catch (COMException ex)
            {
                throw ex;
            }
        }

        #region Overrides

        /// <summary>
        /// Does nothing unless Enabled is YES.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string passwordvalue = "";
                    // A bound value takes precedence over the designer Password. Both are
                    // decrypted, so either must hold an encrypted string.
                    if (PasswordBinding.Get(context) == null)
                        passwordvalue = Decrypt.TripleDES(Password, RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));
                    else
                        passwordvalue = Decrypt.TripleDES(PasswordBinding.Get(context), RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.GetString(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes.Globals.lsb));

                    string executable = Process.Get(context);
                    string machine = Machine.Get(context);
                    string username = Username.Get(context);
                    Collection<string> retVal = RunExecutable(machine, executable, username, passwordvalue, "");
                    Output.Set(context, retVal);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Each output entry is logged after a separator line.
                        for (int i = 0; i < retVal.Count; i++)
                        {
                            TrackData("", "***************************************", context);
                            TrackData("Output[" + i.ToString() + "]", retVal[i].ToString(), context);
                        }
                    }
                }
                catch (Exception e)
                {
                    // Every failure, including decryption and WMI errors, ends up here and is
                    // always logged first.
                    string errorString = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // Inner exception text is added only when there is some.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + errorString, context);
                    // Unless StopOnError is YES, the activity completes normally and Output stays
                    // unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }

        #endregion
    }
}
