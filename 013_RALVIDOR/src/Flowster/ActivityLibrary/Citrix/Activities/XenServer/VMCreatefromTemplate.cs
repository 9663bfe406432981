/*
 * Creates a XenServer VM by cloning a named template through a XenAPI session from an earlier
 * connection activity. Execute reads all VM records, picks the first template whose name label
 * matches, clones it under the new name, provisions the clone and optionally starts it. The new
 * VM's record and UUID are written to the output arguments, and the UUID may be tracked. Errors
 * are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ShowInToolboxAttribute(true)]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [Designer(typeof(XenServerCreateVMfromTemplateDesigner))]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [CustomDescription("Creates a virtual machine on a Citrix hosted server from a given template")]
    [DisplayName("VM Create from template")]
    public sealed class VMCreatefromTemplate : RALVIDORActivityBase
    {
        public VMCreatefromTemplate()
        {
            // New instances of the activity start with the auto-start option set to Yes.
            this.startVMAuto = YesNoEditor.YesNo.Yes.ToString();
        }

        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("Connection"), Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> xenSession { get; set; }

        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("VM Name"), Description("Name of the vm to be created")]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMName { get; set; }

        [ShowDropDown(true)]
        [Category("Parameters"), DisplayName("VM Template"), Description("Name of the vm template to be used in creating the vm.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VMTemplate { get; set; }

        /// <summary>
        /// A plain string read directly in Execute rather than through the context; only the exact
        /// Yes string starts the VM.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Start VM automatically")]
        [Description("If set to yes, the vm will be started after creation.")]
        [DefaultValue("")]
        [Editor(typeof(YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string startVMAuto { get; set; }

        /// <summary>
        /// Receives the XenAPI.VM record read after provisioning and start, so it reflects the VM's
        /// state at that moment.
        /// </summary>
        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output VM"), Description("Returns the created VM as an object of type object.")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> OutputVM { get; set; }

        [ShowDropDown(true)]
        [Category("Read-Only Output")]
        [DisplayName("Output VM UUID"), Description("Outputs a string representing the vm's uuid")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputVMUUID { get; set; }




        #region Execution

        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    XenAPI.Session session = Classes.HelperPersistance.CheckPersistanceConnection(xenSession.Get(context));
                    // Fetches every VM record in one call; templates are VM records with
                    // is_a_template set.
                    Dictionary<XenAPI.XenRef<XenAPI.VM>, XenAPI.VM> cynotec = XenAPI.VM.get_all_records(session);
                    XenAPI.XenRef<XenAPI.VM> templ = null;
                    XenAPI.XenRef<XenAPI.VM> vmclone;
                    foreach (XenAPI.XenRef<XenAPI.VM> key1 in cynotec.Keys)
                    {
                        // Name matching is an exact, case-sensitive string comparison; when
                        // several templates share the label, the first one met while enumerating
                        // the dictionary is used.
                        if (cynotec[key1].is_a_template && cynotec[key1].name_label == VMTemplate.Get(context))
                        {
                            templ = key1;
                            break;
                        }

                    }
                    // The clone takes VMName as its name label; the returned reference is used for
                    // all later calls.
                    vmclone = XenAPI.VM.clone(session, templ, VMName.Get(context));
                    // Provisioning creates the disks described by the template's configuration,
                    // which the clone needs before it can be started.
                    XenAPI.VM.provision(session, vmclone);
                    if (startVMAuto == YesNoEditor.YesNo.Yes.ToString())
                        XenAPI.VM.start(session, vmclone, false, false);
                    this.OutputVM.Set(context, XenAPI.VM.get_record(session, vmclone));
                    // Each get_record is a separate server call that returns a fresh record for
                    // the clone.
                    this.OutputVMUUID.Set(context, XenAPI.VM.get_record(session, vmclone).uuid);

                    //Track Outputs
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output VM UUID",XenAPI.VM.get_record(session, vmclone).uuid, context);
                    }
                    Classes.HelperPersistance.CloseConnection(xenSession.Get(context), session);
                }
                catch (Exception e)
                {
                    // No output argument is set on failure, so OutputVM and OutputVMUUID keep
                    // whatever value they had.
                    string sError = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        sError += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }
                    TrackData("", sError, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(sError);
                    }
                }
            }
        }

        #endregion Execution



    }
}
