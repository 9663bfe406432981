/*
 * Closes an FTP connection that an earlier connect activity created, by casting the session
 * argument to FTPService and calling Close. It runs only when the inherited Enabled setting is
 * "Yes", and unlike the other FTP activities it has no Output status. Success is optionally
 * tracked, while failures are always tracked and are rethrown only if StopOnError is "Yes".
 */
using RALVIDOR.Flowster.ActivityLibrary.Communication.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using static RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor;

namespace RALVIDOR.Flowster.ActivityLibrary.Communication
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect from the FTP Server")]
    [CustomDescriptionAttribute("Disconnects from the specified FTP Server")]
    [ActivityTreePath("Flowster Solutions/Communication/FTP")]
    [Designer(typeof(DisconnectFromFTPServerDesigner))]
    [ShowInToolbox(true)]
    public sealed class DisconnectFromFTPServer : RALVIDORActivityBase
    {
        public DisconnectFromFTPServer()
        {

        }

        #region Parameters
        /// <summary>
        /// Needs the same FTPService object that the other FTP activities used. A value of any
        /// other type becomes null, and Close then throws inside the try block.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("FTP Connection. The Output from Connect To FTP Server activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNo.Yes.ToString())
            {
                try
                {
                    (session.Get(context) as RALVIDOR.Flowster.ActivityLibrary.Communication.Classes.FTPService).Close();

                    #region Validate Results

                    if (TrackOutputs == YesNo.Yes.ToString())
                    {
                        TrackData("Disconnection completed successfully", "Done", context);
                    }

                    #endregion
                }
                catch (Exception ex)
                {
                    // No status output exists here, so a failed close is visible only through this
                    // tracked error or through the rethrown exception when StopOnError is "Yes".
                    string err = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        err += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    TrackData("", "Error : " + err, context);

                    if (StopOnError == YesNo.Yes.ToString())
                    {
                        throw new Exception(err);
                    }
                }
            }
        }
    }
}
