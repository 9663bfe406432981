/*
 * Workflow activity that applies a named customization spec to one virtual machine and reports the
 * result. When Enabled is "Yes", Execute gets a VMwareSVC.Connect client from the connection input
 * and builds a VirtualMachine reference from the VM input. It fetches the spec item by name from
 * the CustomizationSpecManager, starts CustomizeVM_Task and polls the task until it succeeds or
 * fails. Output receives "Completed" or the task's localized error message, and is tracked when
 * TrackOutputs is "Yes", before the connection goes to CloseConnection. Any exception becomes a
 * tracked message and is rethrown only when StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Customize a virtual machine using a designated script
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Customize")]
    [CustomDescription("Customize a virtual machine using a designated script")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMCustomizeDesigner))]
    public sealed class VMCustomize : RALVIDORActivityBase
    {
        /// <summary>
        /// Default constructor.
        /// </summary>
        public VMCustomize() : base()
        {
        }

        /// <summary>
        /// VMware Host connection
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Virtual Machine ID
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to customize (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// Customization Spec
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Customization Spec")]
        [Description("Specify the customization spec that will be used to customize the virtual machine")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> customSpec { get; set; }

        /// <summary>
        /// Outputs the result message from the editing action
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the result message from the editing action")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> Output { get; set; }


        /// <summary>
        /// The execution logic of the activity 
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Starts the activity execution only if is set to Enabled.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Every step from connecting to closing runs inside this try, so each failure,
                // including the explicit throws below, ends in the shared catch that formats and
                // tracks the message.
                try
                {
                    // Becomes true only when the polled task ends in the success state, and it
                    // decides which text goes to Output.
                    bool completion = false;

                    // The connection arrives as a plain object from the connect activity; this
                    // call turns it into the client whose inner client.client issues the vSphere
                    // calls.
                    VMwareSVC.Connect client = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    //Getting the virtual machine
                    ManagedObjectReference mor = new ManagedObjectReference();
                    // The reference is built by hand from a type and an id, so GetView can fetch
                    // the VM directly without a search.
                    mor.Type = "VirtualMachine";
                    // getVMidFromCustomString takes the id out of the VM input, which is either an
                    // entered id or a value bound from a Get VM activity.
                    mor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // A null or empty VM input is rejected here, and the catch below tracks the
                    // message.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The cast to VirtualMachine matches the reference type set above.
                    VirtualMachine vmTwo = (VirtualMachine)client.client.GetView(mor, null);

                    //Getting the customization spec
                    CustomizationSpecItem csitem = null;
                    try
                    {
                        // The spec is looked up by its name through the CustomizationSpecManager
                        // view taken from the service content.
                        csitem = ((CustomizationSpecManager)client.client.GetView(client.client.ServiceContent.CustomizationSpecManager, null)).GetCustomizationSpec(customSpec.Get(context));
                    }
                    catch (Exception)
                    {
                        // The new exception carries no inner exception, so the tracked message for
                        // this case has no "Additional error info" part.
                        throw new Exception("Error getting the customization spec");
                    }

                    //Customize the VM 
                    ManagedObjectReference taskmor = vmTwo.CustomizeVM_Task(csitem.Spec);

                    // Seeding the state as running makes the loop ask the server for the task
                    // state at least once.
                    TaskInfo ti2 = new TaskInfo();
                    ti2.State = TaskInfoState.running;
                    // Polling stops only on success or error; any other state keeps the loop
                    // calling getTaskInfo.
                    while (ti2.State != TaskInfoState.success && ti2.State != TaskInfoState.error)
                    {
                        ti2 = VMwareSVC.getTaskInfo(client, taskmor);
                    }
                    if (ti2.State == TaskInfoState.success) completion = true;

                    if (!completion)
                    {
                        // On a failed task Output carries the server's localized error text in
                        // place of "Completed".
                        Output.Set(context, ti2.Error.LocalizedMessage);
                    }
                    else
                    {
                        Output.Set(context, "Completed");
                    }

                    // Output is tracked only when TrackOutputs is "Yes", using the value that was
                    // just set.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    //Closing connection
                    Classes.Utils.CloseConnection(connection.Get(context), client);
                }
                catch (Exception ex)
                {
                    // For example, a message "Not found" gives: An error has occurred. The error
                    // is "Not found".
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended through ToString, which includes its type
                    // and stack trace, not just its message.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", track, context);
                    // Only with StopOnError "Yes" does the failure reach the workflow; otherwise
                    // the activity ends after tracking, and Output may be left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(track);
                    }
                }
            }
        }
    }
}
