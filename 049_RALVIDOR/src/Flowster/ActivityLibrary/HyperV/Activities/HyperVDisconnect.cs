/*
 * Marks the end of a Hyper-V session in a workflow. When enabled, Execute assigns null to this
 * activity's own connection argument property and records a "Disconnected" tracking entry. No WMI
 * call is made here.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.HyperV.Designers;
using System;
using System.Activities;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using System.Management;

namespace RALVIDOR.Flowster.ActivityLibrary.HyperV.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect Hyper-V")]
    [CustomDescription("Disconnects from a Hyper-V Host")]
    [ActivityTreePath("Flowster Solutions/Server virtualization/Microsoft HyperV")]
    [Designer(typeof(HyperVDisconnectDesigner))]
    [ShowInToolbox(true)]
    public sealed class HyperVDisconnect : RALVIDORActivityBase
    {

        public HyperVDisconnect()
        {

        }

        #region Activity properties

        #region Parameters

        /// <summary>
        /// Meant to receive the connect activity's output, which is either a PersistanceConnection
        /// or a ManagementScope.
        /// </summary>
        [DefaultValue("")]
        [RequiredArgument]
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Hyper-V Host connection. The Output from Connect to Hyper-V activity should be used as Input here")]
        [ShowDropDown(true)]
        [Editor("RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor, TalveNix.Common", "System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor, System.Activities.Presentation")]
        public InArgument<object> connection { get; set; }

        #endregion

        #endregion

        #region Methods
        protected override void Execute(NativeActivityContext context)
        {
            // Any Enabled value other than "Yes" makes the activity do nothing, and no tracking
            // entry is written.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    //Closing connection
                    connection = null;
                    // The success entry is written whatever the connection argument held,
                    // including null.
                    TrackData("", "Disconnected successfully....", context);

                }
                catch (Exception ex)
                {
                    // Builds the same message format as the other Hyper-V activities: the
                    // exception message, then the inner exception text on a new line.
                    TrackData("", "Error disconnecting from host", context);
                    string msg = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        msg = msg + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", "Error : " + msg, context);
                    // When StopOnError is not "Yes", the failure is only tracked and the workflow
                    // continues. Otherwise a plain Exception with the composed message is thrown.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(msg);
                    }
                    
                }

            }
        }

        #endregion

    }
}
