/*
 * Workflow activity that defragments all disks of one virtual machine. When Enabled is "Yes",
 * Execute gets a client from the connection input, builds a VirtualMachine reference from the VM
 * input, fetches its view and calls DefragmentAllDisks, then passes the connection to
 * CloseConnection. A failure is tracked as a formatted message and rethrown only when StopOnError
 * is "Yes". The activity sets no output argument.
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
    /// These attributes place the activity in the toolbox under the Virtual Machine tree path and
    /// tie it to VMDefragmentDisksSVCDesigner on the design surface.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Defragment all disks")]
    [CustomDescription("Defragments all disks of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMDefragmentDisksSVCDesigner))]
    public sealed class VMDefragmentDisksSVC : RALVIDORActivityBase
    {

        public VMDefragmentDisksSVC() : base()
        {
            // The string "true" converts implicitly to a literal InArgument, so Wait starts as
            // "true" unless the workflow binds another value.
            this.Wait = "true";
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
        [Description("Specify the virtual machine you want to have all disks defragmented(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VM { get; set; }

        /// <summary>
        /// If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity
        /// </summary>
        [DefaultValue("true")]
        [Category("Parameters")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Wait { get; set; }

        /// <summary>
        /// The execution logic of the activity 
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            //Starts the activity execution only if is set to Enabled.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Everything from connecting to closing runs inside this try, so the explicit
                // throws below also end in the shared catch.
                try
                {
                    // The connection object from the connect activity is turned into the client
                    // whose inner client.client issues the vSphere calls.
                    VMwareSVC.Connect client = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                                        
                    //Getting the virtual machine
                    ManagedObjectReference mor = new ManagedObjectReference();
                    mor.Type = "VirtualMachine";
                    // The id is taken out of the VM input, which is either an entered id or a
                    // value bound from a Get VM activity.
                    mor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // A null or empty VM input is rejected, and the catch below tracks the
                    // message.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // The cast to VirtualMachine matches the reference type set above; this view
                    // carries the defragment call that follows.
                    VirtualMachine vmTwo = (VirtualMachine)client.client.GetView(mor, null);
                    
                    //Defragment all disks
                    vmTwo.DefragmentAllDisks();                    

                    //Closing connection
                    Classes.Utils.CloseConnection(connection.Get(context), client);
                }
                catch (Exception ex)
                {
                    // For example, a message "Access denied" gives: An error has occurred. The
                    // error is "Access denied".
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception is appended through ToString, so its type and stack
                    // trace are part of the tracked text.
                    if(ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", track, context);
                    // Only with StopOnError "Yes" does the failure reach the workflow; otherwise
                    // the activity ends after tracking.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(track);
                    }
                }
            }

        }

    }
}
