/*
 * Ends a VMware session opened by Connect to host: it resolves the connection input to a
 * VMwareSVC.Connect through Utils, logs out the underlying client and drops the reference to it.
 * Success is tracked whether or not TrackOutputs is set, and failures are tracked and rethrown
 * only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.ComponentModel;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Designers;
using RALVIDOR.Flowster.ActivityLibrary.VMware6x.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware6x.Activities
{
    [CustomDescription("Disconnects from VMware Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware6x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(true)]
    [Designer(typeof(VMwareDisconnectDesigner))]
    [DisplayName("Disconnect from host")]
    public sealed class VMwareDisconnect : RALVIDORActivityBase
    {
        public VMwareDisconnect()
        {

        }

        #region Arguments
        /// <summary>
        /// Expects the same object the Connect activity output; this activity produces no outputs
        /// of its own.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> connection { get; set; }
        #endregion
        protected override void Execute(NativeActivityContext context)
        {
            
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // The client comes from the same Utils helper the other activities use, so logout
                // acts on whatever session that helper returns for this input.
                VMwareSVC.Connect client = Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                client.client.Logout();
                // Clearing the field leaves the Connect object without a client, so a later use of
                // this same object has no session to call.
                client.client = null;
                TrackData("", "Disconnected successfully.", context);
            }
            catch (Exception ex)
            {
                string error = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";

                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                {
                    error += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                }

                TrackData("", error, context);

                // When StopOnError is not Yes a failed logout is only tracked and the workflow
                // continues.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    throw new Exception(error);
                }
            }
        }
    }
}
