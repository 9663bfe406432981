/*
 * Upgrades the virtual hardware version of one virtual machine through the web-service proxy of a
 * connection made earlier in the workflow. Execute resolves the connection argument with
 * Utils.PersistanceConnectionCheck and builds a VirtualMachine managed-object reference from the
 * VM argument. It then calls UpgradeVM_Task or UpgradeVM_TaskAsync with the requested version,
 * chosen by Wait, and finally passes both the raw and the resolved connection to
 * Utils.CloseConnection. All exceptions are folded into one tracked message, which is rethrown
 * only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using ComponentModel = System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [ComponentModel.DisplayName("VM Upgrade Version")]
    [CustomDescription("Upgrades Version of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMUpgradeVersionSVCDesigner))]
    [ShowInToolbox(false)]
    public sealed class VMUpgradeVersionSVC : RALVIDORActivityBase
    {
        public VMUpgradeVersionSVC()
        {
            // The string literal is implicitly wrapped in an InArgument<string>, so Wait starts as
            // "true". A null Wait value later makes Trim throw inside the try block, where it is
            // reported like any other error.
            Wait = "true";
        }

        #region Arguments

        /// <summary>
        /// Must be the connect activity's Output. Utils.PersistanceConnectionCheck converts it into
        /// the VMwareSVC.Connect whose service proxy makes the upgrade call.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Connection")]
        [ComponentModel.Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// The value goes through VMwareSVC.getVMidFromCustomString, so either a bare ID or the
        /// custom string form from another activity is accepted.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("VirtualMachine ID")]
        [ComponentModel.Description("Specify the virtual machine you want to upgrade Version (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Matched case-insensitively after trimming: "True" or " true " selects UpgradeVM_Task.
        /// Every other value, including "1" or "yes", selects UpgradeVM_TaskAsync.
        /// </summary>
        [ComponentModel.DefaultValue("true")]
        [ComponentModel.Category("Parameters")]
        [ComponentModel.DisplayName("Wait")]
        [ComponentModel.Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }

        /// <summary>
        /// Forwarded unchanged as the version argument of both UpgradeVM calls. It is not checked
        /// here, so an empty string reaches the server as is.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("New Version")]
        [ComponentModel.Description("Enter the new version for the specified virtual machine")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> newVersion { get; set; }

        #endregion

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Check to see if this Activity is disabled
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // the start time for this activity, used for timeing length of execution
                    DateTime startTime = System.DateTime.Now;

                    // Resolving the connection comes before any use of the VM argument, so a bad
                    // connection is reported first.
                    VMwareSVC.Connect parameterConnection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    VimApi25.ManagedObjectReference parameterDC = new VimApi25.ManagedObjectReference();
                    VimApi25.ManagedObjectReference parameterRootFolder = parameterConnection.sic.searchIndex;

                    VimApi25.ManagedObjectReference mor_virtual_machine = new VimApi25.ManagedObjectReference(); ;
                    // The server reads Value as a virtual machine ID only when the reference type
                    // is "VirtualMachine".
                    mor_virtual_machine.type = "VirtualMachine";
                    mor_virtual_machine.Value = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // Stops a null or empty VM argument before UpgradeVM_Task or
                    // UpgradeVM_TaskAsync is reached. The catch block below reports it.
                    if ((VM.Get(context)==null)|| (VM.Get(context)==String.Empty))
                        throw new Exception("The specified Virtual Machine is invalid.");

                    // Start the version upgrade task.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        parameterConnection.service.UpgradeVM_Task(mor_virtual_machine,  newVersion.Get(context));
                    }
                    else
                    {
                        parameterConnection.service.UpgradeVM_TaskAsync(mor_virtual_machine, newVersion.Get(context));
                    }

                    // end time of the activity, and calculation
                    DateTime timeNow = System.DateTime.Now;
                    double seconds = (timeNow - startTime).Milliseconds / 1000.0;
                    double secondsRound = (timeNow - startTime).Seconds;
                  
                    // Only reached when every earlier step succeeds. An exception skips straight
                    // to the catch block without calling CloseConnection.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context),parameterConnection);

                }
                catch (Exception errorException)
                {
                    // The message always starts with the outer exception's Message. The inner
                    // exception's full ToString text, including stack trace, is appended on a new
                    // line when one exists and is non-empty.
                    string errorMessage = "An error has occurred. The error is \"" + errorException.Message.ToString() + "\"";

                    if (errorException.InnerException != null)
                        if (errorException.InnerException.ToString().Length > 0)
                            errorMessage += "\nAdditional error info: \"" + errorException.InnerException.ToString() + "\"";

                    base.TrackData("", errorMessage, context);

                    // If StopOnError is anything but "Yes", the error is only tracked and the
                    // workflow continues. With "Yes", a new Exception with the same combined text
                    // is thrown.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion

    }
}
