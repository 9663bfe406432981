/*
 * Changes the name label and/or description of an existing XenServer VM. Execute finds the VM by
 * UUID when VMUUID is not null, otherwise by name label. New values that are null, empty or only
 * whitespace leave the field as it is. Errors are logged through TrackData and rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Collections.Generic;
using System.Activities;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.XenServer
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("VM Edit Parameters")]
    [CustomDescriptionAttribute("Edits the value of a vm's parameters")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/Citrix Xen Server")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(XenServerEditVMParametersDesigner))]
    public sealed class VMEditParameters : RALVIDORActivityBase
    {
        /// <summary>
        /// Sets no defaults; every argument starts unset.
        /// </summary>
        public VMEditParameters()
            : base()
        {

        }

        #region Parameters

        [DefaultValueAttribute("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Citrix Host Session. The Output from Connect to Citrix activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> xenSession { get; set; }

        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("VM Name")]
        [Description("Name of the vm to be edited")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMName { get; set; }

        /// <summary>
        /// Execute tests this only for null, so even an empty string sends the lookup down the UUID
        /// path instead of the name path.
        /// </summary>
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("VM UUID")]
        [Description("If this parameter is set, the vm shall be retrieved by this instead")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMUUID { get; set; }

        /// <summary>
        /// Left blank, the current name label is kept; a value made only of spaces also counts as
        /// blank.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("New VM name")]
        [Description("New name label for the vm, if you do not wish to edit it, leave empty")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> NewVMName { get; set; }
        
        [DefaultValueAttribute("")]
        [Category("Parameters")]
        [DisplayName("VM Description")]
        [Description("Description of the vm to be edited")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> VMDescription { get; set; }

        #endregion

        #region Actions

        /// <summary>
        /// Both lookup paths apply the same two optional updates, so a change to one branch needs
        /// the same change in the other.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (this.Enabled != YesNoEditor.YesNo.Yes.ToString())
                return;

            try
            {
                XenAPI.Session session = HelperPersistance.CheckPersistanceConnection(this.xenSession.Get(context));
                
                // The UUID path takes precedence, and VMName then serves only in the not-found
                // message.
                if (this.VMUUID.Get(context) != null)
                {
                    XenAPI.XenRef<XenAPI.VM> vm_ref = XenAPI.VM.get_by_uuid(session, this.VMUUID.Get(context));
                    // When nothing is found, the activity logs a message and returns without
                    // raising an error, so StopOnError does not apply.
                    if (vm_ref == null)
                    {
                        base.TrackData("", "VM " + this.VMName.Get(context) + " was not found.", context);
                        return;
                    }
                    

                    // The trimmed length is used only for the test; the value is passed to
                    // set_name_label untrimmed.
                    if (this.NewVMName.Get(context) != null && this.NewVMName.Get(context).Trim().Length != 0)
                        XenAPI.VM.set_name_label(session, vm_ref, this.NewVMName.Get(context));
                    if (this.VMDescription.Get(context) != null && this.VMDescription.Get(context).Trim().Length != 0)
                        XenAPI.VM.set_name_description(session, vm_ref, this.VMDescription.Get(context));
                }
                else
                {
                    // Several CynoTec may share a name label. Only the first one returned is edited.
                    List<XenAPI.XenRef<XenAPI.VM>> vm_refs = XenAPI.VM.get_by_name_label(session, this.VMName.Get(context));
                    // An empty result is logged and ends the run quietly instead of throwing.
                    if (vm_refs.Count == 0)
                    {
                        base.TrackData("", "VM " + this.VMName.Get(context) + " was not found.", context);
                        return;
                    }

                    if (this.NewVMName.Get(context) != null && this.NewVMName.Get(context).Trim().Length != 0)
                        XenAPI.VM.set_name_label(session, vm_refs[0], this.NewVMName.Get(context));
                    if (this.VMDescription.Get(context) != null && this.VMDescription.Get(context).Trim().Length != 0)
                        XenAPI.VM.set_name_description(session, vm_refs[0], this.VMDescription.Get(context));
                }

                // Reached only when the lookup succeeded and no call threw.
                HelperPersistance.CloseConnection(this.xenSession.Get(context), session);
            }
            catch (Exception ex)
            {
                // Builds the same log text as the other XenServer activities, rethrowing only when
                // StopOnError is Yes.
                string logMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    logMessage += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                base.TrackData("", logMessage, context);

                if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(logMessage);
                }
            }
        }
        #endregion
    }
}
