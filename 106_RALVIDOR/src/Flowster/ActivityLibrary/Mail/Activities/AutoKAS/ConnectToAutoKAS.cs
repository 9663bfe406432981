/*
 * Creates an AutoKAS connection object from a user name and an encrypted password, then checks it
 * with a get_accounts request. The password comes from PasswordBinding when that argument has a
 * value, and from the design-time Password otherwise. Either way it is TripleDES-decrypted before
 * a KasConnection is built with sha1 as the auth type. The connection's encrypted URL is
 * decrypted, the request is sent, and the reply's returnstring decides only what is tracked. The
 * KasConnection is written to the session output for later AutoKAS activities whenever the request
 * and the parsing succeed.
 */
using System;
using System.Activities;
using System.Activities.Presentation;
using System.ComponentModel;
using RALVIDOR.Helpers.Cryptography;
using static RALVIDOR.Flowster.ActivityLibrary.Classes.KasUser;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.AutoKAS;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Activities.AutoKAS
{
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.globe_up_16x16.png")]
    [DisplayName("Connect To AutoKAS")]
    [CustomDescription("Connects to the specified AutoKAS account and outputs a AutoKAS client connection")]
    [ActivityTreePath("Flowster Solutions/Mail/AutoKAS")]
    [ShowInToolbox(true)]
    [Designer(typeof(ConnectToAutoKASDesigner))]
    public sealed class ConnectToAutoKAS : RALVIDORActivityBase
    {
        /// <summary>
        /// Holds the connection built by the latest Execute call. It is also the object handed out
        /// through session.
        /// </summary>
        private KasConnection kasSession;

        [Category("Parameters")]
        [DisplayName("Username")]
        [Description("Enter the Username")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> kasUser { get; set; }

        /// <summary>
        /// A design-time value in encrypted form. It is used only when PasswordBinding evaluates to
        /// null.
        /// </summary>
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password")]
        [Description("Enter the Password")]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        /// <summary>
        /// Takes precedence over Password whenever it yields a non-null value. It must hold text
        /// encrypted with the same key, because it is decrypted the same way.
        /// </summary>
        [Description("Bind to a variable containing the encrypted password for connection. (This parameter is used only when the user wants to send an encripted password from outside the task, for example Flowster Studio Portal)")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Password Binding")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> PasswordBinding { get; set; }

        /// <summary>
        /// Receives the KasConnection as an object. AddMailAccount and DeleteMailAccount cast it
        /// back to KasConnection.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Connection")]
        [Description("Outputs a AutoKAS connection. The Ouput of this activity should be used as Input for all Connection parameters used for all activities placed under AutoKAS category.")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<object> session { get; set; }

        /// <summary>
        /// Skips all work unless Enabled is Yes, in which case session stays unset.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {

                    bool status = false;
                    string resultFalseInfo = string.Empty;

                    string passwordVArible = "";
                    // A null binding falls back to Password. An empty string is not null, so it
                    // still takes the binding branch.
                    if (PasswordBinding.Get(context) == null)
                    {
                        passwordVArible = Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb));
                    }
                    else
                    {
                        passwordVArible = Decrypt.TripleDES(PasswordBinding.Get(context), Globals.GetString(Globals.lsb));
                    }

                    // The decrypted password is passed in here. The object then exposes its
                    // request URL in encrypted form through getKasConnection.
                    kasSession = new KasConnection(kasUser: kasUser.Get(context),
                                       kasAuthType: "sha1",
                                       kasPassword: passwordVArible);

                    // The get_accounts action serves only as a check that the credentials work.
                    // Its account data is not kept.
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(
                   new Uri(Decrypt.TripleDES(kasSession.getKasConnection(), Globals.GetString(Globals.lsb)) + "&kas_action=get_accounts"));
                    req.Method = "GET";

                    string responseText = "";
                    try
                    {
                        using (System.Net.WebResponse response = req.GetResponse())
                        {
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream()))
                            {
                                responseText = sr.ReadToEnd();
                            }
                        }

                        // Takes the text 16 characters after "returnstring =" and cuts it at the
                        // next quote. For example, returnstring = "TRUE" gives TRUE, and a
                        // lower-cased match with "true" means success.
                        string result = responseText.Trim().Substring(responseText.IndexOf("returnstring =") + 16);
                        string CleanResult = result.Substring(0, result.IndexOf('"'));
                        if (CleanResult.ToLower().Equals(bool.TrueString.ToLower()))
                        {
                            status = true;
                        }
                        else
                        {
                            resultFalseInfo = CleanResult;
                        }

                    }

                    catch (Exception wsEx)
                    {
                        // Both request errors and parse errors reach here and are rethrown with
                        // only their message, which the outer catch then tracks.
                        throw new Exception("Connection failed! : " + wsEx.Message);
                    }

                    // The session is published even when returnstring was not true. A false status
                    // changes only the tracked message, so later activities can receive a
                    // connection that failed the check.
                    object objtovariable = kasSession;
                    session.Set(context, objtovariable);

                    // The check result is reported only through tracking, because this activity
                    // has no status output.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {

                        if (status)
                        {
                            TrackData("Connection to the specified AutoKAS account has been completed successfully", "Done", context);
                        }
                        else
                        {
                            TrackData("Connection failed", resultFalseInfo, context);
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Failures tracked here include decryption, URL and request errors. session is
                    // not set on this path.
                    string infoResult = "An error has occurred. The error is \"" + ee.Message.ToString() + "\"";
                    if (ee.InnerException != null && ee.InnerException.ToString().Length > 0)
                    {
                        infoResult = infoResult + "\nAdditional error info: \"" + ee.InnerException.ToString() + "\"";
                    }

                    TrackData("", infoResult, context);
                    // Without StopOnError set to Yes, the workflow continues and any activity
                    // reading session gets no connection.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(infoResult);
                    }
                }

            }
        }


    }
}
