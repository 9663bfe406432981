/*
 * Reports whether a virtual machine ID refers to a machine that the VMware connection can read.
 * Execute builds a VirtualMachine reference from the VM string and asks
 * VMwareSVC.getObjectProperty for the machine's name. A non-empty name means true. An empty name,
 * or any exception from that call, means false. The boolean goes to Output and, if enabled, to
 * tracking, and the connection goes back to Utils.CloseConnection. Errors outside the name lookup
 * are tracked as a message and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Linq;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using VimApi25;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("VM Exists")]
	[CustomDescription("Verifies if the specified virtual machine exists")] 
	[ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [Designer(typeof(VMExistsDesigner))]
    public sealed class VMExists : RALVIDORActivityBase
    {
        /// <summary>
        /// Typed as object and resolved by Utils.PersistanceConnectionCheck. The same value is
        /// passed to Utils.CloseConnection afterwards.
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
        /// Converted by VMwareSVC.getVMidFromCustomString into the managed object ID before the
        /// lookup.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine that you want to check if exists (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// false covers both a machine that is not there and a name read that failed, so the two
        /// cases look the same to callers.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs 'true' if the specified VM exists, otherwise 'false'")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the string form of YesNo.Yes skips the whole activity.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // Starts false, so any path through the inner catch leaves the answer false.
                    bool exists = false;
                    VMwareSVC.Connect conn = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference target = new ManagedObjectReference();
                    target.type = "VirtualMachine";
                    target.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    // The empty catch turns every failure of the property read into "does not
                    // exist" instead of an error. That failure can be a missing object or anything
                    // else.
                    try
                    {
                        //if no exception, VM exists
                        if (!String.IsNullOrEmpty((string)VMwareSVC.getObjectProperty(conn, target, "name")))
                        {
                            exists = true;
                        }
                    }
                    catch 
                    { }

                    // Set on every path that gets this far, including failed lookups.
                    Output.Set(context, exists);
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        this.TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // Runs only when no exception reached the outer catch.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), conn);
                }
                catch (Exception e)
                {
                    string result = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        result += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    this.TrackData("", result, context);
                    // Only with StopOnError set to Yes does the tracked message also stop the
                    // workflow; otherwise Output stays unset.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(result);
                    }
                }
            }

        }
    }
}
