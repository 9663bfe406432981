/*
 * Opens a session to a Certificate Management API and hands it on as an untyped workflow output,
 * which later activities, such as the certificate listing activity, cast back to CMsession. The
 * password comes from PasswordBinding when that argument is bound, and otherwise from the Password
 * property; in both cases it is decrypted with Triple DES before the session is built. A
 * sessioninfo GET then tests the session. Connection is set only when that call returns an OK
 * status and a JSON body whose value list is not empty. Errors use the same two-layer handling as
 * the sibling activities: detail is tracked in the inner catch, and the outer catch may rethrow.
 */
#region using directives
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Web.Script.Serialization;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.CMCertificateSession;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Classes;
using RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
#endregion

namespace RALVIDOR.Flowster.ActivityLibrary.MicrosoftIdentityManager.Activities
{
    #region Class Attributes
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To Certificate Management")]
    [CustomDescription("Connects to the privileged account and outputs a CM connection")]
    [ActivityTreePath("Flowster Solutions/Microsoft Identity Manager/Certificate Management")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToPAMDesigner))]
    #endregion

    public sealed class ConnectToCM : RALVIDORActivityBase
    {
        #region Class Constructor

        public ConnectToCM()
            : base()
        {
            // New instances default to https; the editor stores the choice as the text of a
            // TrueFalse enum member, and Execute compares against that text.
            UseSecure = TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString();
        }

        #endregion

        #region Properties

        #region Input/Ouput Params

        #region CM Hostname
        /// <summary>
        /// Passed unchanged to the CMsession constructor together with the user, the decrypted
        /// password and the scheme choice.
        /// </summary>
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("CM Hostname")]
        [Description("Enter the Hostname for the CM API. E.g. 'api.contoso.com'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Hostname { get; set; }
        #endregion CM Hostname
        #region Use Secure
        [Category("Parameters")]
        [RequiredArgument]
        [DisplayName("Use Secure")]
        [Description("Choose whether to use secure communication ('https') or standard ('http')")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(TrueFalseWithoutTextBoxEditor), typeof(PropertyValueEditor))]
        public string UseSecure { get; set; }
        #endregion Use Secure

        #region Username
        /// <summary>
        /// Unlike Hostname, this is not marked as required, so it may evaluate to null when it is
        /// handed to the session.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username. E.g. 'Username'")]
        [DefaultValue("")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> User { get; set; }
        #endregion Username

        #region Password
        /// <summary>
        /// Holds the encrypted text saved by the password editor; it is decrypted at run time and
        /// used only when PasswordBinding evaluates to null.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }
        #endregion Password

        #region Password Binding
        // A parameter for encrypted password binding. When it is used the standard password parameter must be empty, because this parameter will override its value.
        [Category("Parameters")]
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encrypted password from outside the task, for example Flowster Studio Portal)")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding { get; set; }
        #endregion  Password Binding

        #region Output
        /// <summary>
        /// Receives the tested session only when both checks in Execute pass; consumers must cast
        /// it back to CMsession.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs the PAM connection. The output of this activity should be used as input for all Connection parameters used for all activities placed under PAM category")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor),
        typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> Connection { get; set; }
        #endregion Output
        #endregion Input/Ouput Params

        #endregion Properties

        #region Base Class Override
        #region Execute
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    string pass = "";
                    if (this.PasswordBinding.Get(context) == null) // Check if it is an encrypted incomming variable for username and password binding. If not, decrypt values entered in parameters.
                    {
                        // Decrypt.TripleDES receives the stored ciphertext and a key string read
                        // from Globals; it runs in the outer try, so if it throws, its own message
                        // reaches the final error text.
                        pass = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        // An empty string that is not null also takes this branch, so even an
                        // empty binding overrides Password.
                        pass = Decrypt.TripleDES(this.PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // Create new session with the designated parameters
                    CMsession session = new CMsession(Hostname.Get(context), this.User.Get(context), pass, UseSecure == TrueFalseWithoutTextBoxEditor.TrueFalse.True.ToString());

                    // The session above uses https only when UseSecure equals the True text
                    // exactly; any other value, null included, gives http.
                    try
                    {
                        // Perform a test request between the created session and the API to test if the parameters are entered properly
                        var res = session.Invoke("session/sessioninfo", "GET", null);
                        // On a non-OK status the method returns without setting Connection and
                        // without throwing, so StopOnError is not applied and later activities get
                        // no session.
                        if (res.Key != System.Net.HttpStatusCode.OK)
                        {
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                            {
                                TrackData("", $"Could not connect to CM", context);
                                TrackData("StatusCode", res.Key.ToString(), context);
                                if (!string.IsNullOrWhiteSpace(res.Value))
                                {
                                    TrackData("ResponseMessage", res.Value, context);
                                }
                            }
                            return;
                        }

                        // JavaScriptSerializer maps the JSON body onto GetSessionInfoResponse; an
                        // OK response whose value list is empty, such as value [], still counts as
                        // a failed connection below.
                        GetSessionInfoResponse resobj = new JavaScriptSerializer().Deserialize<GetSessionInfoResponse>(res.Value);
                        if (resobj == null || resobj.value == null || resobj.value.Count() == 0)
                        {
                            throw new Exception($"Could not connect to CM");
                        }
                    }
                    catch (Exception ex)
                    {
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) { TrackData("", $"An error has occurred:{ex.ToString()}", context); }
                        // The replacement exception has a fixed message and no inner exception, so
                        // the outer catch reports only this text and adds no further error info.
                        throw new Exception($"Could not connect to CM");
                    }

                    // Stored as object because the output argument is untyped.
                    object connection = session;
                    Connection.Set(context, connection);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // The first argument is used as the tracked key, with Done as the value.
                        TrackData("Connection to PAM has been completed successfully", "Done", context);
                    }
                }
                catch (Exception ex)
                {
                    // Connection is not set on this path, so activities that depend on it receive
                    // nothing.
                    string error = $"An error has occurred. The error is \"{ex.Message.ToString()}\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        error += $"\nAdditional error info: \"{ex.InnerException.ToString()}\"";
                    }

                    TrackData("", error, context);

                    // When StopOnError is not Yes, the error is only tracked and the workflow
                    // continues.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(error);
                    }
                }
            }
        }
        #endregion Execute
        #endregion Base Class Override
    }
}
