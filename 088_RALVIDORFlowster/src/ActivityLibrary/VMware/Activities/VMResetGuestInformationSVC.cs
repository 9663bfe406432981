/*
 * Clears the guest operating system information held for one virtual machine, using a vSphere
 * connection from an earlier activity. Execute builds a VirtualMachine reference from the VM text
 * and calls ResetGuestInformation either blocking or asynchronously, as Wait selects. It then
 * returns the connection through Utils.CloseConnection. Errors are tracked and rethrown only when
 * StopOnError matches YesNo value 0.
 */
using System;
using System.Linq;

using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Windows;
using System.Windows.Controls;

using VimApi25;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;
using System.Web.Services;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    /// <summary>
    /// The designer attribute links this activity to its own designer class, and
    /// ShowInToolbox(false) keeps it out of the toolbox.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.refresh_16x16.png")]
    [DisplayName("VM Reset Guest Information")]
    [CustomDescription("Resets the Guest Operating System Information of the specified virtual machine")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x/Virtual Machine")]
    [ShowInToolbox(false)]
    [global::System.ComponentModel.Designer(typeof(VMResetGuestInformationSVCDesigner))]
    public sealed class VMResetGuestInformationSVC : RALVIDOR.Flowster.Common.ActivityLibrary.Classes.RALVIDORActivityBase
    {
        /// <summary>
        /// Used for setting the defaults of the parameters
        /// </summary>
        public VMResetGuestInformationSVC()
        {
            // The implicit string-to-InArgument conversion makes blocking the default until the
            // user sets another value.
            Wait = "true";                //Set this as default
        }

        /// <summary>
        /// VMware Host connection. The Output from "Connect to host" activity should be used as Input here
        /// </summary>
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("Connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }

        /// <summary>
        /// Specify the virtual machine you want to reset the guest information (Enter the ID of the virtual machine or bind this parameter with the output parameter from "Get VM" activity)
        /// </summary>
        [Description("Specify the virtual machine you want to reset the guest information (Enter the ID of the virtual machine or bind this parameter with the output parameter from Get VM activity)")]
        [DefaultValue("")]
        [RequiredArgument]
        [CategoryAttribute("Parameters")]
        [DisplayName("VirtualMachine ID")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> VM { get; set; }

        /// <summary>
        /// If set to "true", the activity waits for the task execution to complete before moving to the next activity
        /// </summary>
        [Description("If the parameter is set to 'true', the activity waits for the task execution to complete before moving to the next activity")]
        [DefaultValue("true")]
        [CategoryAttribute("Parameters")]
        [DisplayName("Wait")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Wait { get; set; }


        /// <summary>
        /// One try covers the whole call sequence. Connection, validation and server failures
        /// therefore all end in the same catch.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled differs from the string form of YesNo value 0, Execute ends here and
            // sends nothing.
            if (this.Enabled == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString())
            {
                try
                {
                    // The connection argument is resolved into a live VMwareSVC.Connect, which is
                    // passed back with the raw argument to CloseConnection later.
                    VMwareSVC.Connect myConnection = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    ManagedObjectReference morhost = new ManagedObjectReference();

                    morhost = myConnection.sic.searchIndex;

                    ManagedObjectReference virtMachine = new ManagedObjectReference();
                    virtMachine.type = "VirtualMachine";
                    // The ID is derived before the emptiness check below, so
                    // getVMidFromCustomString sees the raw text even when it is null or empty.
                    virtMachine.Value = VMwareSVC.getVMidFromCustomString(VM.Get(context));

                    ///
                    ///Some checks
                    ///
                    if (VM.Get(context) == null || VM.Get(context) == string.Empty)
                    {
                        // A null or empty VM value aborts before any request is sent.
                        throw new Exception("The specified Virtual Machine is invalid.");
                    }

                    // " True ", "TRUE" and "true" all block. Any other text, or an unset value,
                    // which throws on Trim inside the try, does not.
                    if (Wait.Get(context).Trim().ToLower() == "true")
                    {
                        // ResetGuestInformation is a direct call, not a server task. Waiting just
                        // means this SOAP request blocks until the server answers, and a server
                        // fault surfaces as an exception.
                        myConnection.service.ResetGuestInformation(virtMachine);
                    }
                    else
                    {
                        // Sends the request and returns at once. The outcome is not observed
                        // before the connection is closed below.
                        myConnection.service.ResetGuestInformationAsync(virtMachine);
                    }

                    // Called only on the success path, because an exception skips straight to the
                    // catch.
                    RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.CloseConnection(connection.Get(context), myConnection);
                }
                catch (Exception ex)
                {
                    //Add Debug Message
                    string je = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception's full text is appended only when one exists.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        je = je + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // Every failure is recorded through TrackData before the stop decision is
                    // made.
                    TrackData("", je, context);

                    //Check to Stop
                    if (this.StopOnError == ((RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor.YesNo)0).ToString())
                    {
                        // The failure is rethrown only when StopOnError matches YesNo value 0. In
                        // every other case the error is swallowed and the workflow goes on.
                        throw new Exception(je);
                    }
                }
            }
        }
    }
}
