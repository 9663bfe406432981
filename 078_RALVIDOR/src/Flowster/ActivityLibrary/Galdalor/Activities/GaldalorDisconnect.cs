/*
 * Closes the SSH session held in a GaldalorConnection produced by the connect activity. Execute
 * casts the Connection input, disconnects the client only if it is still connected, and records
 * the outcome through TrackData.
 */
using System;
using System.Linq;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Renci.SshNet;

using RALVIDOR.Flowster.ActivityLibrary.Galdalor.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Galdalor.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from Galdalor")]
    [CustomDescription("Disconnects from Galdalor account")]
    [ActivityTreePath("Flowster Solutions/Storage/Galdalor")]
    [ShowInToolbox(true)]
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Galdalor.Designers.ConnectionDesigner))]
    public sealed class GaldalorDisconnect : RALVIDORActivityBase
    {
        public GaldalorDisconnect()
            : base()
        {
        }
        /// <summary>
        /// Typed as Object, so it must hold the GaldalorConnection written by the connect activity;
        /// any other object makes the cast in Execute throw, which is tracked as a failure.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [RequiredArgument]
        [Description("GaldaLor Host connection.The Output from Connect to GaldaLor activity should be used as Input here")]
        [DefaultValue("")]
        [System.ComponentModel.Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> NaConnection
        { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        // A null input value makes the member access throw; that exception is
                        // caught below and tracked as failed.
                        SshClient session = ((GaldalorConnection)NaConnection.Get(context)).SshClient;

                        // Clients that are null or already closed are skipped without error, so
                        // running this activity twice on one connection does nothing the second
                        // time.
                        if (session != null && session.IsConnected == true)
                        {
                            session.Disconnect();
                            session = null;
                        }
                    }
                    catch (Exception ex)
                    {
                        TrackData(ex.Message, "failed", context);
                    }
                    // This check sits outside the inner try, so with TrackOutputs on, Disconnected
                    // is recorded even after a failure has been tracked.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("", "Disconnected", context);
                    }
                }
                catch (Exception ex)
                {
                    // Reached only when TrackData in the inner catch throws; the built message is
                    // tracked and rethrown if StopOnError is Yes.
                    string sErrorMessage = @"An error has occurred. The error is ""{0}""";
                    string sInnerErrorMessage = @"Additional error info: ""{0}""";

                    string error = string.Format(sErrorMessage, ex.Message.ToString());
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error = error + "\n" + string.Format(sInnerErrorMessage, ex.InnerException.ToString());
                    }

                    TrackData("", error, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(error);
                }
            }
        }
    }
}
