/*
 * Workflow activity that mounts the VMware Tools installer on one vSphere virtual machine. When
 * the inherited Enabled flag is Yes, Execute resolves a connection from the connection argument,
 * turns the VM argument into a VirtualMachine reference and fetches its view through the
 * connection's client. It then calls MountToolsInstaller on that view and passes both the raw
 * argument and the checked connection to Classes.Utils.CloseConnection. Any failure becomes one
 * composed message that is tracked and rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Activities;

using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json.Linq;
using VMware.Vim;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Mounts the VMware Tools installer for a virtual machine
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.setting_16x16.png")]
    [DisplayName("VM Mount Tools Installer")]
    [CustomDescriptionAttribute("Mounts Tools Installer for the specified virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(VMMountToolsInstallerSVCDesigner))]
    public sealed class VMMountToolsInstallerSVC : RALVIDORActivityBase
    {

        // Constructor of activity
        public VMMountToolsInstallerSVC()
        {
            // The literal "true" becomes a constant InArgument<string>, matching Wait's
            // DefaultValue attribute.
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
        [Description("Specify the virtual machine you want to mount Tools Installer (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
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
            // With Enabled set to anything but the text "Yes", the activity completes at once
            // without contacting the server.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // All steps share one try, so validation throws and server errors end in the same
                // catch.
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
                    // The id comes from VMwareSVC.getVMidFromCustomString applied to the VM text
                    // and is typed as "VirtualMachine".
                    vmObj.Value = VMwareSVC.getVMidFromCustomString(this.VM.Get(context));
                    // A null or empty VM argument throws, and the catch block wraps and reports
                    // it.
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // The cast assumes the reference names a virtual machine.
                    VirtualMachine vm = (VirtualMachine)conn.client.GetView(vmObj, null);
                    // MountToolsInstaller is invoked directly on the view, with no task reference
                    // to poll.
                    vm.MountToolsInstaller();
                    
                    // computing the execution time
                    DateTime endTime = System.DateTime.Now;
                    long lSec, lMs;

                    lSec = (endTime - startTime).Seconds;
                    lMs = (endTime - startTime).Milliseconds;
                    double lApproxMs = lMs / 1000.0;
                    double deltaTime = lSec + lApproxMs;

                    // Reached only when the mount call returned without an exception.
                    Classes.Utils.CloseConnection(this.connection.Get(context), conn);
                }
                catch (Exception Ex)
                {
                    // Example: an exception with Message Denied yields: An error has occurred. The
                    // error is "Denied".
                    string ae = string.Concat("An error has occurred. The error is \"", Ex.Message.ToString(), "\"");
                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {
                        // The inner exception's full ToString(), including its type and stack
                        // trace, follows after a newline.
                        ae = string.Concat(ae, "\nAdditional error info: \"", Ex.InnerException.ToString(), "\"");
                    }
                    // Tracked regardless of TrackOutputs.
                    TrackData("", ae, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Only the composed text is rethrown, which faults the workflow; when
                        // StopOnError is not Yes, Execute returns normally and the next activity
                        // runs.
                        throw new Exception(ae);
                    }
                }
            }
        }


    }
}
