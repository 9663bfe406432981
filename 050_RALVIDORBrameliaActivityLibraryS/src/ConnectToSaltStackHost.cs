/*
 * Logs in to a SaltStack REST endpoint and hands the session to later workflow steps. Execute
 * takes the encrypted password from PasswordBinding when it is non-null, and otherwise from the
 * designer-entered Password. It decrypts that with TripleDES and passes it, with the username and
 * login URL, to GetAccesToken. That method POSTs form-encoded credentials with eauth=pam, reads
 * the JSON reply and pulls out the token. The token, URL, username and decrypted password are
 * packed into an SSConnection on Output, which ExecuteSaltStackCommand later casts back and reads.
 * Failures are tracked, and they are rethrown only when StopOnError is Yes.
 */
using System;
using System.ComponentModel;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.IO;
using System.Net;
using System.Web.Script.Serialization;
using System.Collections.Generic;
using System.Linq;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.SaltStack.Designers;
using System.Text;
using System.Security.Cryptography.X509Certificates;
using System.Net.Security;
using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities
{
    #region ConnectToSaltStackHost Activity
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect to SaltStack")]
    [CustomDescription("Connects to SaltStack Server")]
    [ActivityTreePath("Flowster Solutions/SaltStack/Rest API")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToSaltStack))]
    public sealed class ConnectToSaltStackHost : RALVIDORActivityBase
    {

        public ConnectToSaltStackHost()
        {
        }

        /// <summary>
        /// Sends the login request to the URL exactly as given, so it must already be the login
        /// path, and returns the token string. Any failure is rethrown as a plain Exception with
        /// the original message. That includes a non-success HTTP status, which GetResponse raises
        /// as a WebException, and a reply of another shape.
        /// </summary>
        public string GetAccesToken(string ipAddress, string password, string username, NativeActivityContext context)
        {
            HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(ipAddress));
            // Both values are URL-encoded so an & or = in a password cannot split the form fields;
            // e.g. the password a&b is sent as a%26b.
            string credentials = string.Format("username={0}&password={1}&eauth=pam", WebUtility.UrlEncode(username), WebUtility.UrlEncode(password));
            // ASCII is enough because URL encoding leaves only ASCII characters in the body.
            byte[] dataBytes = Encoding.ASCII.GetBytes(credentials);
            webRequest.Method = "POST";
            webRequest.ContentType = "application/x-www-form-urlencoded";
            webRequest.Accept = "application/json";
            try
            {
                // The body has to be written and the stream closed before GetResponse sends the
                // request and waits for the reply.
                using (Stream postStream = webRequest.GetRequestStream())
                {
                    postStream.Write(dataBytes, 0, dataBytes.Length);
                }

                using (HttpWebResponse response = (HttpWebResponse)webRequest.GetResponse())
                {
                    string result = new StreamReader(response.GetResponseStream()).ReadToEnd();
                    JavaScriptSerializer json_serializer = new JavaScriptSerializer();
                    var root = json_serializer.Deserialize<object>(result);
                    // Expects a JSON object whose first property holds an array whose first
                    // element has a token key; e.g. {"return":[{"token":"abc"}]} yields abc. An
                    // empty object makes First throw, and a missing key throws
                    // KeyNotFoundException; both land in the catch below.
                    string token = ((Dictionary<string, object>)((System.Collections.IList)(from x in (Dictionary<string, object>)root select x).First().Value)[0])["token"].ToString();
                    // Only a fixed message is tracked, so the token value itself is not written to
                    // tracking.
                    TrackData("Output Token", "Token received", context);
                    return token;
                }
            }
            catch (Exception ex)
            {
                // Only ex.Message is kept and the original exception is not attached as
                // InnerException, so Execute's additional error info stays empty for these
                // failures.
                throw new Exception("An error occured trying to get the access token: " + ex.Message);
            }
        }


        #region Paramaters
        #region Input Parameters

        /// <summary>
        /// Read at run time and sent URL-encoded as the username form field; it is also copied into
        /// the connection object.
        /// </summary>
        [Description("Enter Username to connect to the SaltStack host")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Username")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> Username
        {
            get;
            set;
        }

        /// <summary>
        /// Holds the encrypted password typed in the designer; Execute decrypts it only when
        /// PasswordBinding evaluates to null.
        /// </summary>
        [Description("Enter the password for the username provided")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public String Password
        {
            get;
            set;
        }


        /// <summary>
        /// Encrypted password supplied at run time; when its value is non-null it takes precedence
        /// over Password.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for the SaltStack host. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> PasswordBinding
        {
            get;
            set;
        }

        /// <summary>
        /// Used unchanged as the login request URL and stored in the connection; the command
        /// activity builds its endpoint by replacing /login in this value.
        /// </summary>
        [RequiredArgument]
        [DefaultValue("")]
        [Category("Parameters")]
        [DisplayName("SaltStack Login URL")]
        [Description("Enter the saltstack login url e.g. http://host.domain.net:9191/login")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> HostUrl
        {
            get;
            set;
        }


        #endregion

        #region Output Parameters
        /// <summary>
        /// Receives an SSConnection; it is typed as Object so it can be bound to the object-typed
        /// Connection inputs of the other SaltStack activities.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Output of SaltStack connection")]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Object> Output
        {
            get;
            set;
        }

        #endregion
        #endregion
        #region Protected Methods

        protected override void Execute(NativeActivityContext context)
        {
            // Unless Enabled is the string form of Yes the activity does nothing, and Output is
            // left unset.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {

                    string password1 = "";

                    if (PasswordBinding.Get(context) != null)
                    {
                        // The key comes from Globals, and ExecuteSaltStackCommand decrypts with
                        // the same call, so both activities must receive passwords encrypted the
                        // same way.
                        password1 = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        password1 = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }

                    string token = GetAccesToken(HostUrl.Get(context), password1, Username.Get(context), context);

                    // The connection carries the decrypted password alongside the token and URL,
                    // so later activities need no further login.
                    Output.Set(context, new RALVIDOR.Flowster.ActivityLibrary.SaltStack.Activities.classes.SSConnection()
                    { stoken = token, ipAddress = HostUrl.Get(context), password = password1, username = Username.Get(context) });

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        TrackData("Output", "Connected To Salt Stack Server", context);
                    }
                }
                catch (Exception ex)
                {
                    //track the error and rethrow the exception to the calling xaml
                    TrackData("", "Error: " + ex.Message, context);
                    // This message is tracked and, if StopOnError is Yes, thrown; when StopOnError
                    // is No the error is swallowed and Output stays unset.
                    string e = "An error has occurred. The error is \"" + ex.Message.ToString() + "\"";
                    // The inner exception text is appended only when one exists and renders as
                    // non-empty.
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        e += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    TrackData("", e, context);
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new System.Exception(e);
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
