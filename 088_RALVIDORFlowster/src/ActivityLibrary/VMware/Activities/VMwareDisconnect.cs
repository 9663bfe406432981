/*
 * Ends the session held by a connection from the connect activity. It resolves the connection
 * argument with Utils.PersistanceConnectionCheck, calls Logout on the service proxy with the
 * session manager reference, then clears the proxy and the argument's value. Errors are tracked
 * and rethrown only when StopOnError is "Yes".
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using ComponentModel = System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.VMware.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.VMware.Activities
{
    [CustomDescription("Disconnects from VMware Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/VMware/VMware5x")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(false)]
    [ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.VMware.Designers.VMwareDisconnectDesigner))]
    [ComponentModel.DisplayName("Disconnect from host")]
    public sealed class VMwareDisconnect : RALVIDORActivityBase
    {
        public VMwareDisconnect()
        {
        }

        #region Arguments

        /// <summary>
        /// Expects the connect activity's Output. PersistanceConnectionCheck must return an object
        /// exposing both a service proxy and a sic session manager reference.
        /// </summary>
        [ComponentModel.DefaultValue("")]
        [ComponentModel.Category("Parameters"), RequiredArgument]
        [ComponentModel.DisplayName("Connection")]
        [ComponentModel.Description("VMware Host connection. The Output from Connect to host activity should be used as Input here")]
        [ComponentModel.Browsable(true), ShowDropDown(true)]
        [ComponentModel.Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> connection { get; set; }

        #endregion

        #region Execution
        protected override void Execute(NativeActivityContext context)
        {
            // Check to see if this Activity is disabled
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    VMwareSVC.Connect temp = RALVIDOR.Flowster.ActivityLibrary.VMware.Classes.Utils.PersistanceConnectionCheck(connection.Get(context));
                    // If Logout throws, the steps that clear the service and the argument are
                    // skipped, and the catch block reports the error.
                    temp.service.Logout(temp.sic.sessionManager);
                    // The proxy reference is dropped only after Logout has returned.
                    temp.service = null;
                    temp = null;

                    // Sets this activity's connection argument to null in the current context.
                    connection.Set(context, null);

                    // Tracked every time, unlike the connect activity's progress messages, which
                    // depend on TrackOutputs.
                    base.TrackData("", "Disconnected successfully.", context);
                }
                catch (Exception errorException)
                {
                    string errorMessage = "An error has occurred. The error is \"" + errorException.Message.ToString() + "\"";

                    if (errorException.InnerException != null)
                        if (errorException.InnerException.ToString().Length > 0)
                            errorMessage += "\nAdditional error info: \"" + errorException.InnerException.ToString() + "\"";

                    base.TrackData("", errorMessage, context);

                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // Raised only when StopOnError is "Yes"; otherwise a failed logout is just
                        // tracked and the workflow continues.
                        throw new Exception(errorMessage);
                    }
                }
            }
        }

        #endregion

    }
}
