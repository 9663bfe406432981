/*
 * Workflow activity that turns one vSphere virtual machine into a template. Execute runs only when
 * the inherited Enabled flag is Yes. It resolves a connection from the connection argument, builds
 * a VirtualMachine reference from the VM argument, fetches that machine's view through the
 * connection's client and calls MarkAsTemplate. It then calls Classes.Utils.CloseConnection with
 * both the raw argument and the checked connection. Any exception on that path becomes one
 * composed message, which is recorded with TrackData and rethrown only when StopOnError is Yes;
 * otherwise Execute returns normally and the workflow moves on.
 */
using System;
using System.Activities;
using System.ComponentModel;
using System.Diagnostics;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Marks a virtual machine as template
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.save_16x16.png")]
    [DisplayName("VM Mark as Template")]
    [CustomDescriptionAttribute("Marks the specified Virtual Machine as Template")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMMarkAsTemplateSVCDesigner))]
    public sealed class VMMarkAsTemplateSVC : RALVIDORActivityBase
    {

        // Constructor of activity
        public VMMarkAsTemplateSVC()
        {
            // The literal "true" is converted into a constant InArgument<string>, matching the
            // DefaultValue attribute on Wait.
            Wait = (InArgument<string>)"true";
        }



        #region Activity Arguments

        /// <summary>
        /// VMware Host connection.
        /// </summary>
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Virtual machine ID 
        /// </summary>
        [DefaultValue("")]
        [DisplayName("VirtualMachine ID")]
        [Description("Specify the virtual machine you want to mark as Template(Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// If the parameter is set to yes, the activity part will wait for the execution to finish
        /// </summary>
        [DefaultValue("true")]
        [DisplayName("Wait")]
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }


        #endregion

        /// <summary>
        /// Execute method that it is called when the activity starts
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // Enabled and StopOnError are string flags inherited from RALVIDORActivityBase and
            // compared against the YesNo enum text; any value other than "Yes" makes the activity
            // complete at once without touching the server.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // A single try covers connection lookup, validation, the template call and
                // closing, so every throw below ends in the catch at the bottom.
                try
                {
                    DateTime startTime = DateTime.Now;
                    /// checkhing the persistance connection
                    VMwareSVC.Connect conn = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    /// retrieving VM & search index & search managed object
                    ManagedObjectReference rootRef = new ManagedObjectReference();
                    ManagedObjectReference searchIndex = conn.sic.SearchIndex;
                    ManagedObjectReference vmObj = new ManagedObjectReference();
                    vmObj.Type = "VirtualMachine";
                    // The VM argument goes through VMwareSVC.getVMidFromCustomString to get the id
                    // stored in the reference, and that id is paired with the type name
                    // "VirtualMachine" to form the managed object reference.
                    vmObj.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    // A null or empty VM argument throws here, and the caller sees it wrapped by
                    // the catch block like any other error.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }
                    // mark

                    VirtualMachine vm = (VirtualMachine)conn.client.GetView(vmObj, null);
                    // GetView turns the reference into a view through the connection's client, and
                    // the cast assumes the reference names a virtual machine; MarkAsTemplate is
                    // then invoked directly on that view, with no task reference to poll.
                    vm.MarkAsTemplate();
                    
                    // computing the execution time
                    DateTime endTime = System.DateTime.Now;
                    long lSec, lMs;

                    lSec = (endTime - startTime).Seconds;
                    lMs = (endTime - startTime).Milliseconds;
                    double lApproxMs = lMs / 1000.0;
                    double deltaTime = lSec + lApproxMs;

                    // Reached only when every earlier step succeeded.
                    Classes.Utils.CloseConnection(this.connection.Get(context), conn);
                }
                catch (Exception Ex)
                {
                    // Example: an exception whose Message is Not found yields the text: An error
                    // has occurred. The error is "Not found".
                    string ae = string.Concat("An error has occurred. The error is \"", Ex.Message.ToString(), "\"");
                    // The inner exception is appended after a newline using its full ToString(),
                    // so its type name and stack trace become part of the tracked text as well.
                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {
                        ae = string.Concat(ae, "\nAdditional error info: \"", Ex.InnerException.ToString(), "\"");
                    }
                    // The error text is always recorded, whatever TrackOutputs is set to.
                    TrackData("", ae, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Rethrows a new Exception carrying only the composed text, which faults
                        // the workflow; when StopOnError is not Yes the error is only tracked.
                        throw new Exception(ae);
                    }
                }
            }
        }


    }
}
