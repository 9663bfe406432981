/*
 * Builds a Citrix Cloud connection object that later activities reuse for their requests. At run
 * time it takes the password from PasswordBinding, or from the Password property when the binding
 * yields null, decrypts it, and puts it with the username into the credentials of a new WebClient.
 * The WebClient and the API URL are stored together in a CitrixCloudPortalConnection and handed
 * out through Output. No request is sent here, so a wrong URL or password only shows up when a
 * consuming activity such as Create Customer or Delete Customer calls UploadString.
 */
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Citrix.Designers.Cloud;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Tracking;
using System.ComponentModel;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.Citrix.Activities.Cloud
{
    [ShowInToolbox(true)]
    [ActivityTreePath("Flowster Solutions/Cloud/Services/Citrix")]
    [DisplayName("Connect To Citrix Cloud")]
    [CustomDescription("Establishes a connection to Citrix Cloud")]
    [ActivityTreeIcon(@"TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [Designer(typeof(ConnectToCitrixCloudDesigner))]
    public sealed class ConnectToCitrixCloud : RALVIDORActivityBase
    {
        public ConnectToCitrixCloud()
        {

        }

        #region Arguments

        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Username")]
        [Description("Enter Citrix Cloud Services username")]
        public InArgument<string> Username { get; set; }

        [Category("Parameters")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("API URL")]
        [Description("Enter Citrix Cloud Services API url")]
        public InArgument<string> ApiURL { get; set; }

        /// <summary>
        /// Holds the password as entered in the designer. Execute passes it to Decrypt.TripleDES,
        /// so the stored string must already be in the encrypted form that call accepts. It is used
        /// only when PasswordBinding evaluates to null.
        /// </summary>
        [Browsable(true)]
        [DisplayName("Password")]
        [Category("Parameters")]
        [Description("Enter the password for the Citrix Cloud Services username")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// When this argument evaluates to a non-null value it takes precedence over Password, and
        /// its value goes through the same decryption.
        /// </summary>
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [Category("Parameters")]
        [ShowDropDown(true)]
        [Description("Bind to a variable containing the encrypted password")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Typed as object so it can be bound to the citrixSession input of the other Citrix Cloud
        /// activities, which cast it back to CitrixCloudPortalConnection.
        /// </summary>
        [Category("Read-Only Output")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        [DisplayName("Connection")]
        [Description("Outputs a Citrix Cloud connection")]
        public OutArgument<object> Output { get; set; }

        #endregion Arguments



        protected override void Execute(NativeActivityContext context)
        {
            // Enabled is compared with the text of YesNo.Yes; any other value skips the activity
            // and leaves Output unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string password = "";

                    if (PasswordBinding.Get(context) == null)
                    {
                        password = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    string username = Username.Get(context);

                    WebClient wc = new WebClient();
                    // The credentials are attached to the client itself, so every later
                    // UploadString on this WebClient uses the same username and password.
                    wc.Credentials = new NetworkCredential(username, password);
                    RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.CitrixCloudPortalConnection citrixPortalConnectionData = new RALVIDOR.Flowster.ActivityLibrary.Citrix.Classes.CitrixCloudPortalConnection();
                    citrixPortalConnectionData.ApiUrl = ApiURL.Get(context);
                    citrixPortalConnectionData.WebClient = wc;

                    Output.Set(context, citrixPortalConnectionData);
                }
                catch (Exception ex)
                {
                    // Exception.ToString on the inner exception adds its type and stack trace, not
                    // only its message.
                    string errorString = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        errorString += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }

                    TrackData("", errorString, context);

                    // When StopOnError is not Yes the error is only tracked, the workflow goes on,
                    // and Output is left unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(errorString);
                    }
                }
            }
        }
    }
}
