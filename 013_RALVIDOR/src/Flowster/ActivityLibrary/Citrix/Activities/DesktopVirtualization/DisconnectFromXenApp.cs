/*
 * Closes a XenApp desktop virtualization session that an earlier connect activity produced.
 * Execute passes the bound connection object to HelperXenapp.CheckPersistanceConnection, which
 * returns the DesktopVirtualizationConnection to use, and calls Close on it. Failures are reported
 * through a tracking record and rethrown only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization")]
    [DisplayName("XenAppDisconnect")]
    [CustomDescription("Disconnects from XenApp ")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [Designer(typeof(DisconnectFromXenAppDesigner))]
    public sealed class DisconnectFromXenApp : RALVIDORActivityBase
    {

        public DisconnectFromXenApp()
        {

        }

        #region Arguments

        /// <summary>
        /// Expected to be bound to the connection output of a XenApp connect activity; it is passed
        /// as is to HelperXenapp.CheckPersistanceConnection.
        /// </summary>
        [Category("Parameters")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Connection Object – bind to the output of a XenAppConnect activity")]
        public InArgument<object> input { get; set; }

        #endregion Arguments

        /// <summary>
        /// Sense method to send data to the Tracking Participant
        /// </summary>
        /// <param name="title"></param>
        /// <param name="data"></param>
        /// <param name="context"></param>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            // The record is named "*" and stores the message under an empty key, so a tracking
            // participant reads it by that key.
            CustomTrackingRecord ctr = new CustomTrackingRecord("*");
            ctr.Data.Add("", data);
            // Track hands the record to the tracking participants attached to the workflow host.
            context.Track(ctr);
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than the text Yes makes the activity do nothing.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    /////////////////////////
                    //closes the connection
                    /////////////////////////

                    DesktopVirtualizationConnection XAPPsession = HelperXenapp.CheckPersistanceConnection(input.Get(context));
                    // Close is called directly on the session here, whereas the remove activities
                    // go through HelperXenapp.CloseConnection.
                    XAPPsession.Close();

                }
                catch (Exception ex)
                {
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", errorString, context);

                    // When StopOnError is not Yes the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }

    }
}
