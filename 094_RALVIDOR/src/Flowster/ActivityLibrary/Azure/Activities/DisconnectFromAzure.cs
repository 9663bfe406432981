/*
 * Ends use of an Azure connection within the workflow by clearing the Connection argument's value
 * in the current activity context; no call to Azure is made. When Enabled is Yes it clears the
 * value and records a completion entry if TrackOutputs is Yes. On any exception it tracks an error
 * message and rethrows only when StopOnError is Yes.
 */
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Azure.Designers;

using System;
using System.Activities;
using System.Linq;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Security.Cryptography.X509Certificates;

using Microsoft.WindowsAzure;
using System.Net.Http;

namespace RALVIDOR.Flowster.ActivityLibrary.Azure.Activities
{
    [Designer(typeof(DisconnectFromAzureDesigner))]
    [CustomDescription("Disconnects the specified Azure account")]
    [DisplayName("Disconnect From Azure")]
    [ActivityTreePathAttribute("Flowster Solutions/Cloud/Infrastructure/Azure")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_down_16x16.png")]
    [ShowInToolbox(false)]
    public sealed class DisconnectFromAzure : RALVIDORActivityBase
    {
        public DisconnectFromAzure()
        {

        }
        #region Parameters
        /// <summary>
        /// Execute never reads this value; it only overwrites it with null.
        /// </summary>
        [DisplayName("Connection")]
        [Description("Windows Azure Connection. The Output from Connect To Azure activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Category("Parameters")]
        public InArgument<object> session { get; set; }
        #endregion

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == ((YesNoEditor.YesNo.Yes).ToString()))
            {
                try
                {
                    #region Activity logic

                    // Setting null is the whole disconnect. Nothing here closes or disposes a
                    // client, because the other activities create and dispose their own clients on
                    // each call.
                    session.Set(context, null);
                    #endregion

                    #region Output

                    if (TrackOutputs == ((YesNoEditor.YesNo.Yes).ToString()))
                    {
                        // The key holds the message and the value holds done, the reverse of the
                        // empty-key style the delete management certificate activity uses.
                        TrackData("Disconnection completed successfully", "done", context);
                    }
                    #endregion
                }
                catch (Exception ex)
                {
                    string message = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        message = message + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", message, context);
                    if (StopOnError == (YesNoEditor.YesNo.Yes).ToString()) { throw new Exception(message); }
                }
            }
        }
    }
}
