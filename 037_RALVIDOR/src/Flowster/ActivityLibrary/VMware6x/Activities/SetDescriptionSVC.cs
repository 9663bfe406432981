/*
 * Sets a virtual machine's Annotation (its description) by reconfiguring the VM. Execute turns the
 * connection argument into a live connection and converts the ID into a VirtualMachine reference.
 * It rejects a blank ID or description, then calls ReconfigVM with a config spec that sets only
 * Annotation. The connection is closed after the call; failures are tracked and rethrown only when
 * StopOnError is Yes.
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
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Set Description")]
    [CustomDescriptionAttribute("Sets value of Description field of selected Virtual machine")]
    [ActivityTreePathAttribute("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(SetDescriptionSVCDesigner))]
    public sealed class SetDescriptionSVC : RALVIDORActivityBase
    {
        /// <summary>
        /// No argument defaults are set.
        /// </summary>
        public SetDescriptionSVC()
        {

        }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Copied into VirtualMachineConfigSpec.Annotation; a blank value is rejected, so this
        /// activity cannot clear the description.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Description new value")]
        [Description("Enter the new value for the 'Description' property of the object")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> description
        {
            get;
            set;
        }

        /// <summary>
        /// Passed through VMwareSVC.getVMidFromCustomString before use, so any form that helper
        /// accepts works here.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Virtual Machine ID")]
        [Description("Specify the ID of the Virtual Machine for which the Description is to be edited")]
        [Browsable(true)]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DefaultValue("")]
        [RequiredArgument]
        public InArgument<string> ObjectID
        {
            get;
            set;
        }

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect mycon = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference obj = new ManagedObjectReference();

                    // Fixed type: this activity only ever targets virtual machines.
                    obj.Type = "VirtualMachine";

                    obj.Value = VMwareSVC.getVMidFromCustomString(ObjectID.Get(context));

                    // Rejects an ID that converts to blank.
                    if (String.IsNullOrWhiteSpace(obj.Value) ||
                            String.IsNullOrWhiteSpace(obj.Type))
                        throw new Exception("The specified Object is invalid.");

                    if (String.IsNullOrWhiteSpace(description.Get(context)))
                        throw new Exception("The specified Description Name is invalid.");

                    // Only Annotation is filled in, so the reconfigure request carries no other
                    // changes.
                    VirtualMachineConfigSpec vmcs = new VirtualMachineConfigSpec();
                    vmcs.Annotation = description.Get(context);

                    VirtualMachine vm = (VirtualMachine)mycon.client.GetView(obj, null);
                    // Sends the spec for the VM view fetched from the server by the reference
                    // above.
                    vm.ReconfigVM(vmcs);

                    // Reached only when the reconfigure call returned without throwing.
                    Classes.Utils.CloseConnection(connection.Get(context), mycon);
                }
                catch (Exception e)
                {
                    // Adds inner exception details when present; the message is always tracked and
                    // rethrown only when StopOnError is Yes.
                    string msg = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    if (null != e.InnerException && e.InnerException.ToString().Length > 0)
                        msg = msg + "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";

                    TrackData("", msg, context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(msg);
                }
            }
        }
    }

}
