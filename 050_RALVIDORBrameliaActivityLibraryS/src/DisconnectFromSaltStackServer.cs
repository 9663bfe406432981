/*
 * Ends a SaltStack session inside a workflow by clearing the Connection argument that
 * ConnectToSaltStackHost filled. No request is sent to the server: the activity only sets
 * Connection to null and optionally tracks a message. Like the other SaltStack activities, it runs
 * only when Enabled is Yes, and it rethrows errors only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SaltStack.Designers;


namespace RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities
{
    #region DisconnectAgainstSaltStackServer
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From SaltStack")]
    [CustomDescription("Disconnects from SaltStack")]
    [ActivityTreePath("Flowster Solutions/SaltStack/Rest API")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromSaltStack))]
    public sealed class DisconnectFromSaltStackServer : RALVIDORActivityBase
    {

        public DisconnectFromSaltStackServer()
        {

        }


        #region Parameters
        /// <summary>
        /// Expected to hold the SSConnection that the connect activity wrote to its Output; it is
        /// typed as object to match that output.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Input connection from ConnectToSaltStack activity")]
        [Browsable(true)]

        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Connection
        {
            get; set;
        }

        #region Output
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs true or false if the disconnection operation is succesfully")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output
        {
            get; set;
        }
        #endregion

        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            // With Enabled set to anything other than Yes, the connection is left untouched.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    // Writes null through the argument's binding, so the workflow variable bound
                    // here no longer holds the connection and later command activities cannot
                    // reuse it.
                    Connection.Set(context, null);

                    // Tracking only happens when TrackOutputs is Yes; the disconnect itself does
                    // not depend on it.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Disconnected", context);
                    }
                }
                catch (Exception ex)
                {
                    //track the error and rethrow the exception to the calling xaml
                    TrackData("", "Error: " + ex.Message, context);
                    // Same error format as the connect and command activities, so tracked messages
                    // look alike across the library.
                    string e = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        e += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", e, context);
                    // With StopOnError set to No the failure is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(e);
                    }

                }
            }
        }
    }
    #endregion
}
