/*
 * Changes the start mode and the log-on account of one Windows service through WMI's Win32_Service
 * class, on a named computer or on localhost. When a remote username is given, the thread first
 * impersonates that account via impersonationStart. The ManagementObject is then opened with no
 * connection options, so it runs under the current, impersonated identity. impersonationStop,
 * using the Impersonation kept in the impers field, undoes this on both the success and the error
 * path. Each change runs only when its input is non-blank, and the WMI return codes of both are
 * added to decide Output.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Management;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.Utils;

namespace RALVIDOR.Flowster.OperatingSystem.Activities
{
    /// <summary>
    /// Workflow activity whose only result is the Output flag; everything else is reported through
    /// tracked messages.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Edit Windows Service")]
    [CustomDescription("Edits a windows service locally or remote")]
    [ActivityTreePath("Flowster Solutions/Windows Server")]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.OperatingSystem.Designers.EditWindowsServiceDesigner))]
    [ShowInToolbox(true)]
    public sealed class EditWindowsService : RALVIDORActivityBase
    {

        public EditWindowsService()
        {
        }

        /// <summary>
        /// Inserted as is between single quotes in the Win32_Service object path, so it must be the
        /// service's key name as WMI lists it.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Service name")]
        [Description("The service name. For example : 'Flowster Email trigger' ")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ServiceName { get; set; }

        /// <summary>
        /// Blank or whitespace targets the local machine through the localhost cimv2 path.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Computer name")]
        [Description("Enter computer name or IP. For example '10.10.10.10'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> ComputerName { get; set; }

        /// <summary>
        /// Passed unchanged as the StartMode argument of ChangeStartMode; a blank value skips the
        /// start mode change.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Startup Type")]
        [Description("Choose the start mode you want to be set on the windows service")]
        [Browsable(true)]
        [Editor(typeof(ServiceStartupTypeEditor), typeof(System.Activities.Presentation.PropertyEditing.ExtendedPropertyValueEditor))]
        [ShowDropDown(true)]
        public InArgument<string> StartupType { get; set; }

        /// <summary>
        /// Passed as StartName to Win32_Service.Change together with the decrypted Password; a
        /// blank value skips the account change.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Username")]
        [Description("Specify the new account name the service will run under. E.g. 'DomainName\\Username' ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Username { get; set; }

        /// <summary>
        /// Expected in encrypted form, since Execute runs it through TripleDES decryption; used
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Password")]
        [Description("Specify the password to the account name entered in the Username parameter")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it is non-null, even when empty.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the username. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Expected as domain and user joined by a backslash; a non-blank value turns on
        /// impersonation, and a failed logon aborts Execute with Invalid credentials.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Remote Full Username")]
        [Description("The domain and username that has rights on the remote machine. Not required on local machine. E.g. 'DemoDomain\\demo_user'")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RemoteUsername { get; set; }


        /// <summary>
        /// Decrypted only when RemotePasswordBinding is blank.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Remote Password")]
        [Description("The username password on the remote machine. Not required on local machine")]
        [Browsable(true)]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string RemotePassword { get; set; }

        /// <summary>
        /// Decrypted only when it is non-blank and RemotePassword is blank; when both are filled
        /// in, neither is decrypted and the remote password stays empty.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Remote Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> RemotePasswordBinding { get; set; }


        /// <summary>
        /// Set true only when the summed return codes are 0; it is not set at all when an exception
        /// is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the operation succeeded then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        /// <summary>
        /// Runs only when Enabled is Yes. Impersonation must come before the ManagementObject is
        /// created so that the WMI connection picks up the impersonated identity.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Accumulates the return codes of both WMI calls; a skipped call contributes
                    // nothing.
                    int retCode = 0;
                    bool isInt = false;

                    string computerName = ComputerName.Get(context);
                    // For a service named Spooler this yields Win32_Service.Name='Spooler'.
                    string objPath = string.Format("Win32_Service.Name='{0}'", ServiceName.Get(context));

                    if (!String.IsNullOrWhiteSpace(RemoteUsername.Get(context)))
                    {
                        string remotePassword = "";
                        if (String.IsNullOrWhiteSpace(RemotePasswordBinding.Get(context)))
                        { remotePassword = Decrypt.TripleDES(RemotePassword, Globals.GetString(Globals.lsb)); }
                        else if (String.IsNullOrWhiteSpace(RemotePassword))
                        {
                            remotePassword = Decrypt.TripleDES(RemotePasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                        }

                        // A failed logon is turned into an exception so the catch block tracks it
                        // and honours StopOnError.
                        if (!impersonationStart(RemoteUsername.Get(context), remotePassword))
                        {
                            throw new Exception("Invalid credentials");
                        }

                    }

                    string path;
                    if (!String.IsNullOrWhiteSpace(computerName))
                    {
                        path = "\\\\" + computerName + "\\root\\cimv2";
                    }
                    else
                    {
                        path = "\\\\localhost\\root\\cimv2";
                    }


                    //Check for encrypted Password
                    string password = "";
                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Disposed at the end of the block, before Output is set and impersonation
                    // stops.
                    using (var manClass = new ManagementObject(path, objPath, null))
                    {
                        string StartMode = this.StartupType.Get(context);
                        if (!String.IsNullOrWhiteSpace(StartMode))
                        {
                            //Change start mode http://msdn.microsoft.com/en-us/library/aa393933(v=vs.85).aspx
                            var startModeParam = manClass.GetMethodParameters("ChangeStartMode");
                            startModeParam["StartMode"] = StartMode;
                            var retVal = manClass.InvokeMethod("ChangeStartMode", startModeParam, null);

                            //Handle outputs
                            if (retVal.Properties["ReturnValue"] != null) { isInt = Int32.TryParse(retVal.Properties["ReturnValue"].Value.ToString(), out retCode); }
                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (retCode == 0) { base.TrackData("Output", "Startup type is now changed", context); }
                                else { if (isInt) { base.TrackData("Output", String.Format("Startup type could not be changed. Error code: {0}", retCode), context); } else { base.TrackData("Output", String.Format("Could not cast error code to int"), context); } }
                            }
                        }
                        //Change username and password http://msdn.microsoft.com/en-us/library/aa384901(v=vs.85).aspx
                        isInt = false;
                        if (!String.IsNullOrWhiteSpace(this.Username.Get(context)))
                        {
                            // The eleven arguments follow the order of Change's parameters. Only
                            // the seventh and eighth, StartName and StartPassword, are filled; the
                            // nulls leave the other service settings as they are. The returned
                            // object is read through its text.
                            var resServiceUser = manClass.InvokeMethod("Change", new object[] { null, null, null, null, null, null, Username.Get(context), password, null, null, null }).ToString();
                            int returnValue = 1; isInt = Int32.TryParse(resServiceUser, out returnValue);
                            // Adding the codes keeps any non-zero result: for example, 0 from
                            // ChangeStartMode plus 2 from Change gives 2, so Output becomes false.
                            retCode = retCode + returnValue;

                            if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                if (returnValue == 0) { base.TrackData("Output", "Log On account is now changed", context); }
                                else { if (isInt) { base.TrackData("Output", String.Format("Log On account could not be changed. Error code: {0}", returnValue), context); } else { base.TrackData("Output", String.Format("Could not cast error code to int"), context); } }

                            }
                        }
                    }

                    if (retCode == 0) { Output.Set(context, true); } else { Output.Set(context, false); }
                    // Reached only when nothing threw; the catch block makes the same call, so
                    // impersonation ends on both paths.
                    impersonationStop();

                }
                catch (Exception ex)
                {
                    // Called first, so the thread stops impersonating before the error is tracked
                    // or rethrown.
                    impersonationStop();
                    string exMsg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { exMsg = exMsg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }
                    base.TrackData("", "Error : " + exMsg, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) { throw new Exception(exMsg); }
                }
            }
        }

        /// <summary>
        /// Impersonates the account on the current thread using an interactive logon and the
        /// default provider. The new Impersonation is stored in impers for impersonationStop. Any
        /// exception inside is swallowed and reported as false.
        /// </summary>
        public bool impersonationStart(string username, string password)
        {
            try
            {
                // DemoDomain\demo_user splits into user demo_user and domain DemoDomain. Without a
                // backslash, IndexOf returns -1: the first Substring yields the whole string and
                // the second throws, which the catch turns into false.
                string userName = username.Substring(username.IndexOf("\\") + 1);
                string userDomain = username.Substring(0, username.IndexOf("\\"));
                // The enum members are turned into names and parsed back so their integer codes
                // can be passed to Impersonation.start.
                string LogonType = ADLogonTypeEditor.ADLogonType.INTERACTIVE.ToString();
                string LogonProvider = ADLogonProviderEditor.ADLogonProvider.DEFAULT.ToString();

                impers = new Impersonation();

                int logonFlags = (int)Enum.Parse(typeof(ADLogonTypeEditor.ADLogonType), LogonType);
                int logonProvider = (int)Enum.Parse(typeof(ADLogonProviderEditor.ADLogonProvider), LogonProvider);
                return impers.start(userName, userDomain, password, logonFlags, logonProvider, impers.accessToken);
            }
            catch
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the result of ending the impersonation, or false when impers is null or stop
        /// throws.
        /// </summary>
        public bool impersonationStop()
        {
            try
            {
                if (impers != null)
                {
                    bool result = impers.stop();
                    return result;
                }
            }
            catch { }
            return false;
        }




        private string logonType;
        private string logonTypeProvider;
        /// <summary>
        /// Written by impersonationStart and read by impersonationStop, linking the two calls made
        /// within one Execute.
        /// </summary>
        private Impersonation impers;


    }




}
