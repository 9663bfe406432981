/*
 * Runs a script inside a virtual machine's guest operating system through VMware guest operations
 * and reports whether it ended with exit code 0. Execute first decrypts a password from either a
 * bound value or the design-time property. It then resolves the connection, finds the datacenter
 * and then the VM by name, and gets the guest process manager. Next it starts PowerShell or bash
 * with the script text as arguments and polls the process every 6 seconds until it ends. The exit
 * code sets Output before the connection is closed. Failures are tracked and rethrown only when
 * StopOnError is "Yes".
 */
using ParameterEditors = RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.ComponentModel;
using System.Linq;
using System.Text;
using System.Threading;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Invoke Script")]
    [CustomDescriptionAttribute("Invoke a script as Guest operation to a VM")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VM_InvokeScriptDesigner))]
    public sealed class VM_InvokeScript : RALVIDORActivityBase
    {
        /// <summary>
        /// Set at the start of Execute from whichever password source is chosen, and read when the
        /// guest authentication is built later in the same call.
        /// </summary>
        private string password;

        public VM_InvokeScript()
        {

        }

        /// <summary>
        /// Resolved by PersistanceConnectionCheck into the client used for every lookup and guest
        /// call, and passed again to CloseConnection at the end.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Looked up by name within the datacenter found from DatacenterName, not by ID as in the
        /// other VM activities.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine name")]
        [Description("Specify virtual machine name")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMname { get; set; }

        /// <summary>
        /// Sent as the Username of the guest authentication, together with the decrypted password.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("User")]
        [Description("Enter the User name")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// Its name lookup result supplies the MoRef that scopes the VM lookup.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("DatacenterName")]
        [Description("Enter the VM datacenter")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> DatacenterName { get; set; }

        /// <summary>
        /// A plain string, not an InArgument, so it is fixed at design time. Only the exact,
        /// case-sensitive value "Windows" selects PowerShell; any other value, including empty or
        /// null, selects /bin/bash.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("OS Type")]
        [Description("Choose OS")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.OSPieckEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string OSType { get; set; }

        /// <summary>
        /// Holds encrypted text. Execute decrypts it with TripleDES and uses it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter password")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(ParameterEditors.PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password
        {
            get;
            set;
        }

        /// <summary>
        /// Takes precedence over Password whenever it evaluates to anything other than null, even
        /// an empty string, and is decrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Passed unchanged as the Arguments of the guest program spec for both PowerShell and
        /// bash.
        /// </summary>
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("Script code")]
        [Description("Enter the Powershell script code that you want to be executed. For example: mkdir 'C:\\\\Flowster Solutions' (this command creates a folder with the specified path)")]
        [Browsable(true)]
        [ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> scriptCode { get; set; }

        /// <summary>
        /// Set to true when the guest process ends with exit code 0 or when no exit code can be
        /// read; any other exit code sets false.
        /// </summary>
        [Category("Read-Only Output"), ShowDropDown(true), Editor(typeof(ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the item was deleted successfully then TRUE, otherwise FALSE.")]
        public OutArgument<bool> Output
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // An exact "Yes" is needed. With any other value, Output is never set.
            if (Enabled == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // A null binding, such as an unbound argument, falls back to the design-time
                    // Password property.
                    if (PasswordBinding.Get(context) == null)
                    {
                        // The key text comes from Globals.GetString(Globals.lsb). Any exception
                        // the decryption raises goes to the catch below.
                        password = Decrypt.TripleDES(this.Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Every later lookup and guest call goes through this connection's client.
                    VMwareSVC.Connect connection = Classes.Utils.PersistanceConnectionCheck(this.connection.Get(context));

                    // The datacenter is found by name with null as the last argument. Its MoRef is
                    // then passed as the scope of the VM name lookup on the next line.
                    Datacenter Datacenter = VMWareRepo.getDatacenterFromName(connection, this.DatacenterName.Get(context), null);
                    VirtualMachine virtualMachine = VMWareRepo.getVirtualMachineFromName(connection, this.VMname.Get(context), Datacenter.MoRef);

                    // The guest operations manager is reached through the client's ServiceContent,
                    // and its ProcessManager reference gives the view that starts and lists guest
                    // processes.
                    var guestManager = (GuestOperationsManager)connection.client.GetView(connection.client.ServiceContent.GuestOperationsManager, null);
                    var processManager = (GuestProcessManager)connection.client.GetView(guestManager.ProcessManager, null);

                    // Set the authentication.
                    GuestAuthentication auth = new NamePasswordAuthentication { Username = this.User.Get(context), Password = this.password, InteractiveSession = true };

                    // Create the program spec.
                    GuestProgramSpec spec = null;
                    // The spec has to be chosen before StartProgramInGuest, because it fixes which
                    // program runs the script text.
                    if (this.OSType == "Windows")
                    {
                        // PowerShell is started by its full system path, and the script text is
                        // passed as its command-line arguments.
                        spec = new GuestProgramSpec { ProgramPath = @"C:\Windows\System32\WindowsPowerShell\v1.0\powershell.exe", Arguments = this.scriptCode.Get(context) };
                    }
                    else
                    {
                        // Any OSType other than "Windows" lands here, with the script text passed
                        // as bash's arguments.
                        spec = new GuestProgramSpec {  ProgramPath = "/bin/bash", Arguments = this.scriptCode.Get(context)};
                    }

                    // Start the program and record its pid.
                    long pid = processManager.StartProgramInGuest(virtualMachine.MoRef, auth, spec);

                    // Wait for the program to finish and check its exit code.
                    int statusCode = 0;
                    // Polls until the process has an end time or is no longer listed. Between
                    // passes it sleeps 6000 ms and refreshes the manager's view, and it keeps
                    // polling for as long as the process stays listed without an end time.
                    while (true)
                    {
                        // Only this pid is requested, so FirstOrDefault returns null when the
                        // guest no longer reports the process.
                        var procInfo = processManager.ListProcessesInGuest(virtualMachine.MoRef, auth, new[] { pid }).FirstOrDefault(p => p.Pid == pid);

                        // Did the process finish yet?
                        if (procInfo == null || procInfo.EndTime.HasValue)
                        {
                            // No info, or no exit code, means we don't know how it ended, just assume it's fine.
                            if (procInfo == null || procInfo.ExitCode == null)
                            {
                                // statusCode keeps its initial 0 here, so Output becomes true.
                                break;
                            }

                            // Example: a script that exits with 2 leaves statusCode at 2, and
                            // Output is then set to false.
                            statusCode = procInfo.ExitCode.Value;
                            break;
                        }

                        // Wait for a bit.
                        Thread.Sleep(6000);

                        // Refresh the ProcessManager data.
                        processManager.UpdateViewData();
                    }


                    // Zero maps to true; every other exit code, negative ones included, maps to
                    // false.
                    if (statusCode == 0)
                    {
                        Output.Set(context, true);
                    }
                    else
                    {
                        Output.Set(context, false);
                    }
                    // Reached only after Output is set. An exception anywhere earlier, including
                    // during polling, skips this and goes to the catch.
                    Classes.Utils.CloseConnection(this.connection.Get(context), connection);

                }
                catch (Exception ex)
                {
                    // For Message "Guest login failed", the text is: An error has occurred. The
                    // error is "Guest login failed".
                    string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // When an inner exception is present, its full ToString(), with its type and
                    // stack trace, is appended on a new line.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    // The message is tracked even when the exception is later rethrown. On this
                    // path Output is left unset.
                    TrackData("", error, context);

                    //If StopOnError is set to 'Yes' then stop and throw an exception
                    if (StopOnError == ParameterEditors.YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The new Exception holds only the composed text. Without StopOnError
                        // "Yes", the workflow continues after the error has been tracked.
                        throw new Exception(error);
                    }
                }
            }
        }
    }
}
