/*
 * Defines a workflow activity that ends use of an Azure Resource Manager session by setting its
 * Session argument to null; it makes no call to Azure. On success it tracks a message when
 * TrackOutputs is Yes. On failure it always tracks an error text built from the exception and its
 * inner exception, and throws only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Activities.Statements;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Metadata;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Cloud.AzureRM.Interfaces;

namespace RALVIDOR.Flowster.ActivityLibrary.AzureRM.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [DisplayName("Disconnect From Azure RM")]
    [CustomDescription("Disconnects the specified Azure account.")]
    [ActivityTreePath("Flowster Solutions/Cloud/Infrastructure/Azure/Resource Manager")]
    [ShowInToolbox(false)]
    [Designer(typeof(Flowster.ActivityLibrary.Azure.Designers.DisconnectFromAzureDesigner))]
   
    public sealed class DisconnectFromAzureRM : RALVIDORActivityBase
    {

        /// <summary>
        /// Typed as object, like the Session input of the other Resource Manager activities, so
        /// their connection value can be bound here.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument()]
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from ConnectToAzureRM activity should be used as Input for this parameter.")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> Session { get; set; }

        public DisconnectFromAzureRM()
		{

		}

        protected override void Execute(NativeActivityContext context)
        {
            // Checked before the try block, so a disabled activity returns without clearing the
            // session.
            if (Enabled != YesNoEditor.YesNo.Yes.ToString())
            {
                return;
            }

            try
            {
                // Setting an in-argument changes the value this activity execution sees.
                Session.Set(context, null); //remove session
                if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                {
                    TrackData("Disconnection completed successfully", "done.", context);
                }
            }
            catch (Exception ex)
            {
                // For a message "x" the text becomes: An error has occurred during
                // DisconnectFromAzureRM. The error is "x".
                string error = "An error has occurred during " + this.GetType().Name + ". The error is \"" + ex.Message.ToString() + "\"";
                // The inner exception is appended on a new line only when it exists and its text
                // is not empty.
                if (ex.InnerException != null && ex.InnerException.ToString().Length > 0) { error = error + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\""; }

                // Tracked whatever TrackOutputs is set to, unlike the success message.
                TrackData("", error, context);

                // When StopOnError is not Yes the error is only tracked, and the workflow
                // continues past this activity.
                if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                {
                    //throw exception
                    throw new Exception(error);
                }
            }
        }
    }
}
