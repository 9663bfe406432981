using System;
using System.Collections.Generic;
using System.Linq;
using System.Web.Script.Serialization;
using System.Activities;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Activities.Presentation;
using System.Activities.Presentation.PropertyEditing;
using System.Activities.Presentation.Toolbox;

using RALVIDOR.Helpers.Cryptography;

using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;

using static RALVIDOR.Flowster.ActivityLibrary.Classes.PAM;
using System.Net;

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To PAM")]
    [CustomDescription("Connects to the privileged account and outputs a PAM connection")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Privileged Access Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToPAMDesigner))]
    public sealed class ConnectToPAM : RALVIDORActivityBase
    {
        public ConnectToPAM()
            : base()
        {
            this.UseSecure = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #region Properties

        /// <summary>
        /// Enter the Hostname for the PAM API. E.g. 'api.contoso.com'
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("PAM Hostname")]
        [Description("Enter the Hostname for the PAM API. E.g. 'api.contoso.com'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }

        /// <summary>
        /// Choose whether to use secure communication ('https') or standard ('http')
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Use Secure")]
        [Description("Choose whether to use secure communication ('https') or standard ('http')")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string UseSecure { get; set; }

        /// <summary>
        /// The username used for authentication
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username. E.g. 'Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> User { get; set; }

        /// <summary>
        /// The password used for authentication
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Outputs the PAM connection. The output of this activity should be used as input for all Connection parameters used for all activities placed under PAM category
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs the PAM connection. The output of this activity should be used as input for all Connection parameters used for all activities placed under PAM category")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<object> Connection { get; set; }
        #endregion
        #region Execute

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string decryptedPassword = "";

                    // In case the command is executed from Studio, we need to get the password which is stored in variable 'Password'
                    if (PasswordBinding.Get(context) == null)
                    {
                        decryptedPassword = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    // And if the password binding is set, we know the data is coming from outside, e.g. Studio Portal. 
                    // So then that's the place where we need to retrieve the password.
                    else
                    {
                        decryptedPassword = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession PAMconnection = new RALVIDOR.Flowster.ActivityLibrary.Classes.PAM.PAMsession(Hostname.Get(context), User.Get(context), decryptedPassword, UseSecure == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString());
                    try
                    {
                        // Get the status code and content from the HTTP response
                        KeyValuePair<HttpStatusCode, string> tokenResponse = PAMconnection.Invoke("session/sessioninfo", "GET", null);

                        // Also the result token in this case doesn't really matter, it's just to check whether the call succeeded and returned.
                        if (tokenResponse.Key != HttpStatusCode.OK)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", "Could not connect to PAM", context);
                                TrackData("StatusCode", tokenResponse.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(tokenResponse.Value))
                                    TrackData("ResponseMessage", tokenResponse.Value, context);
                            }
                            return;
                        }

                        // Let's see if we can deserialize the response to our model.
                        GetSessionInfoResponse session = new JavaScriptSerializer().Deserialize<GetSessionInfoResponse>(tokenResponse.Value);

                        // If we don't get our data object back, something is wrong and we probably didn't connect. Let's throw an error then.
                        if (session == null || session.value == null || session.value.Count() == 0)
                        {
                            throw new Exception("Could not connect to PAM");
                        }
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("", "An error has occurred:" + ex.ToString(), context);
                        }

                        throw new Exception("Could not connect to PAM");
                    }

                    object objectJSON = PAMconnection;
                    Connection.Set(context, objectJSON);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        TrackData("Connection to PAM has been completed successfully", "Done", context);
                }
                catch (Exception ex)
                {
                    string errorInfo = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null)
                        if (ex.InnerException.ToString().Length > 0)
                            errorInfo = errorInfo + "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    TrackData("", errorInfo, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                        throw new Exception(errorInfo);
                }
            }
        }
        #endregion
    }
}
