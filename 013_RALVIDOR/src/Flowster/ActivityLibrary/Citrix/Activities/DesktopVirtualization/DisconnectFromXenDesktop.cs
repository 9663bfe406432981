/*
 * Closes a connection created by the connect activity. Execute passes the bound object to
 * HelperXenapp.CheckPersistanceConnection and calls Close on the object that helper returns. Any
 * exception raised by the helper or by Close is tracked as a message, and it is rethrown only when
 * StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Tracking;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.DesktopVirtualization;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.ComponentModel;
using System.Activities.Presentation.PropertyEditing;
using System.Runtime.CompilerServices;
using System.Security.Principal;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.DesktopVirtualization
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("DisconnectFromXenDesktop")]
    [CustomDescription("Disconnects from XenDesktop ")]
    [ActivityTreePath("Flowster Solutions/Desktop virtualization")]
    [ShowInToolbox(true)]
    [Designer(typeof(DisconnectFromXenDesktopDesigner))]
    public sealed class DisconnectFromXenDesktop : RALVIDORActivityBase
    {
        public DisconnectFromXenDesktop() : base()
        {
        }

        /// <summary>
        /// Not marked RequiredArgument, so an unbound input reaches the helper as null.
        /// </summary>
        [Category("Parameters"), DisplayName("Connection"), Description("Citrix XenDesktop connection. The Output from Connect To XenDesktop activity should be used as Input here")]
        [ShowDropDownAttribute(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> input
        {
            get;
            set;
        }

        /// <summary>
        /// Sends data to tracking participants as one custom record named "*".
        /// </summary>
        private void TrackData(string title, string data, NativeActivityContext context)
        {
            CustomTrackingRecord record = new CustomTrackingRecord("*");

            record.Data.Add("", data);
            context.Track(record);

        }

        protected override void Execute(NativeActivityContext context)
        {
            // When Enabled is anything but Yes, nothing is closed and nothing is tracked.
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // The helper call and Close share one try, so a failure in either produces the
                    // same tracked message below.
                    Classes.HelperXenapp.CheckPersistanceConnection(input.Get(context)).Close();
                }
                catch (Exception Ex)
                {


                    // Built only from the caught exception; an InnerException adds a second line
                    // with its full text.
                    string sCatchMessage = "An error has occurred. The error is \"" + Ex.Message.ToString() + "\"";


                    if (Ex.InnerException != null && Ex.InnerException.ToString().Length > 0)
                    {

                        sCatchMessage += "\nAdditional error info: \"" + Ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", sCatchMessage, context);

                    // Without Yes here, a failed close is recorded and the workflow proceeds.
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw (new Exception(sCatchMessage));
                    }
                }
            }
        }
    }
}
