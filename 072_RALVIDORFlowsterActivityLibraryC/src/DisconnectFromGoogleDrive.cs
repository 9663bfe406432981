using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using Google.Apis.Drive.v2;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Cloud.Activities.Googledrive
{
    /// <summary>
    /// Ends use of a Google Drive connection by replacing the connection argument's value with a
    /// new DriveService built without an authenticator.
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Googledrive")]
    [CustomDescription("Disconnects the specified Googledrive account")]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Google Drive")]
    [ShowInToolbox(true)]

    //needed to display the custom designer (needs PresentationCore, PresentationFramework, System.Activities.Presentation, System.Activities.Core.Presentation, System.Xaml windows assemblies, WindowsBase)
    [System.ComponentModel.Designer(typeof(RALVIDOR.Flowster.ActivityLibrary.Cloud.Designers.Googledrive.DisconnectFromGoogleDriveDesigner))]
    public sealed class DisconnectFromGoogleDrive : RALVIDORActivityBase
    {
        #region Constructor

        /// <summary>
        /// Constructor for DisconnectFromGoogledrive class
        /// </summary>
        public DisconnectFromGoogleDrive()
        {
        }

        #endregion

        #region Arguments

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("Googledrive Connection. The Output from Connect To Googledrive activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        #endregion

        #region Execute

        /// <summary>
        /// Contains all the logic for this activity
        /// </summary>
        /// <param name="context">This parameter can be used to retrieve the values from all parameters.</param>
        protected override void Execute(NativeActivityContext context)
        {
            //proceed with the execution only if switch is set to ON
            if (this.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                // Nothing is sent to the service here. Only exceptions from building the service
                // or from tracking can reach the catch below.
                try
                {
                    DriveService service = new DriveService();

                    this.session.Set(context, service);

                    //2. track the output if the parameter "trackOutputs" = yes
                    if (this.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        this.TrackData("Disconnection completed successfully", "done", context);
                }
                catch (Exception ex)
                {
                    //5. build an error message which provides as much information as possible
                    string errorMessage = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The full text of the inner exception, stack trace included, is added to the
                    // tracked message. With StopOnError set to anything but Yes, the error is only
                    // tracked and the workflow continues.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                        errorMessage = errorMessage + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";

                    //6. track the error message
                    this.TrackData("", errorMessage, context);

                    //7. raise an exception if the parameter "stopOnError" = yes
                    if (this.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorMessage);
                }
            }
        }

        #endregion
    }
}
