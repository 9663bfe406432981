/*
 * Workflow activity that reports whether a virtual machine ID resolves, on the connected host, to
 * a VM with a non-empty name. Execute converts the connection argument, builds a VirtualMachine
 * reference from the VM argument, and treats any failure of the lookup, or an empty Name, as
 * absence, writing the bool to Output. Errors outside that guarded lookup, such as from the
 * connection check, are tracked and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using System;
using System.Activities;
using System.Linq;
using System.Runtime.Remoting;
using System.Xml.Serialization;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using VMware.Vim;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    /// <summary>
    /// Verifies if the specified virtual machine exists.
    /// </summary>
    [DisplayName("VM Exists")]
    [CustomDescription("Verifies if the specified virtual machine exists")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x/Virtual Machine")]
    [ShowInToolbox(true)]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [Designer(typeof(VMExistsDesigner))]
    public sealed class VMExists : RALVIDORActivityBase
    {
        public VMExists()
        {
        }

        #region Parameters

        /// <summary>
        /// VMware Host connection. The Output from Connect to host activity should be used as Input here.
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine that you want to check if exists.
        /// </summary>
        [Description("Specify the virtual machine that you want to check if exists (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [RequiredArgument]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [DefaultValue("")]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// Outputs TRUE if the specified VM exists, otherwise FALSE.
        /// </summary>
        [Description("Outputs 'true' if the specified VM exists, otherwise 'false'")]
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [DisplayName("Output")]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        
        #endregion

        #region Overrides

        protected override void Execute(NativeActivityContext context)
        {
            // A disabled activity does nothing, leaving Output unset.
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // isValid starts false, so every failed or empty lookup leaves Output false.
                    bool isValid = false;
                    VMwareSVC.Connect connObj = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));

                    ManagedObjectReference VMmor = new ManagedObjectReference();
                    VMmor.Type = "VirtualMachine";
                    // Unlike the other VM activities there is no null or empty check on VM here,
                    // so whatever ID results is tested only by the guarded lookup below.
                    VMmor.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));
                    // The empty catch turns every exception from GetView, the cast to
                    // VirtualMachine or reading Name into a false result instead of an activity
                    // error.
                    try
                    {
                        if (!String.IsNullOrEmpty(((VirtualMachine)connObj.client.GetView(VMmor, null)).Name))
                        {
                            isValid = true;
                        }
                    }
                    catch{}

                    // Every run that gets past the connection check and ID conversion sets Output,
                    // to true or false.
                    Output.Set(context, isValid);

                    // With TrackOutputs set to Yes the result is recorded as "True" or "False",
                    // the bool's ToString form.
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        base.TrackData("Output", Output.Get(context).ToString(), context);
                    }

                    // The connection argument is passed back to CloseConnection together with the
                    // converted object.
                    Classes.Utils.CloseConnection(connection.Get(context), connObj);
                }
                catch (Exception ex)
                {
                    // Same message format as the other activities: the quoted ex.Message, plus the
                    // inner exception's full text on a new line when present.
                    String message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", message, context);

                    // If the failure came before Output.Set, Output keeps its default. Without
                    // StopOnError it is not rethrown.
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(message);
                    }
                }
            }
        }

        #endregion
    }
}
