/*
 * Clones a XenServer VM or template, found by name label, into a new VM with the given name and
 * reports a success flag. Execute resolves the session, takes the first VM reference matching the
 * name, calls VM.clone with the new name and sets the status to true. Any exception sets the
 * status to false, is tracked, and is rethrown when StopOnError is Yes. The reference of the new
 * VM returned by clone is neither kept nor output.
 */
using System;
using System.ComponentModel;
using System.Linq;
using System.Security;
using System.Activities;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    /// <summary>
    /// This activity is used to clone a VM
    /// </summary>
    [Designer(typeof(VMCloneDesigner))]
    [ShowInToolbox(true)]
    [CustomDescription("Clones an existing VM or template")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [DisplayName("VM Clone")]
    public sealed class VMClone : RALVIDORActivityBase
    {
        public VMClone()
        {
        }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("VM Name")]
        [Description("Enter the name of the VM to clone")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [Category("Parameters")]
        [DefaultValue("")]
        [DisplayName("New VM Name")]
        [Description("Enter the name of the clone")]
        [RequiredArgument]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> CloneName { get; set; }
       
        [Category("Read-Only Output")]
        [DisplayName("Output Status")]
        [Description("Outputs the status of the command")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        [DefaultValue("")]
        [ShowDropDown(true)]
        public OutArgument<bool> OutputStatus { get; set; }


        protected override void Execute(NativeActivityContext context)
        {

            // Enabled is compared as text against the name of YesNo.Yes; any other value skips the
            // activity and leaves OutputStatus unassigned.
            if(Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    var session = HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    string vmName = VMName.Get(context);
                    string cloneName = CloneName.Get(context);

                    // Templates are VM objects in XenAPI, so this lookup matches them as well.
                    // First throws when no VM or template has that name, and picks only the first
                    // when several share it.
                    XenAPI.XenRef<XenAPI.VM> vmRef = XenAPI.VM.get_by_name_label(session, vmName).First();
                    // The clone name is not checked against existing names, so repeated runs can
                    // produce several VMs with the same label.
                    XenAPI.VM.clone(session, vmRef, cloneName);

                    OutputStatus.Set(context, true);
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Status", OutputStatus.Get(context).ToString(), context);
                    }
                    // CloseConnection gets both the original Connection value and the session
                    // derived from it, after the status has been set and tracked.
                    HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception ex)
                {
                    string track = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        track += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", track, context);
               
                    // False is set before the optional rethrow, so the status output is defined
                    // whether or not the workflow stops.
                    OutputStatus.Set(context, false);

                    if(StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(track);
                    }
                }
            }
        }
    }


}
