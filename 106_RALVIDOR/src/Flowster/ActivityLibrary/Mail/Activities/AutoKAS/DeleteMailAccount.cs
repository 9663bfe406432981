/*
 * Deletes one mail account from an AutoKAS account with a single HTTP GET request and reports
 * whether the service answered true. Execute casts the incoming session to KasConnection, decrypts
 * its URL and appends the delete_mailaccount action with the percent-encoded login. The reply's
 * returnstring is parsed in the same way as in the other AutoKAS activities. A true reply sets
 * Output to true, and any other reply is passed on only through tracking. Exceptions are tracked
 * and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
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
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_delete_16x16.png")]
    [DisplayName("Delete mail account")]
    [CustomDescription("Deletes the desired mail account from the specified AutoKAS account")]
    [ActivityTreePath("Flowster Solutions/Mail/AutoKAS")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteMailAcountDesigner))]
    public sealed class DeleteMailAccount : RALVIDORActivityBase
    {

        /// <summary>
        /// Must hold the KasConnection that ConnectToAutoKAS outputs. Any other value makes the
        /// cast in Execute throw, and the outer catch handles it.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AutoKAS Connection. The Output from Connect To AutoKAS activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// Sent as mail_login after percent-encoding. A null value is sent as an empty mail_login=.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mail Login")]
        [Description("Enter the mail account login")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> MailLogin { get; set; }

        /// <summary>
        /// The only output. The failure text from the service goes only to tracking.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the mail account was deleted successfully then TRUE, otherwise FALSE.")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }
        public DeleteMailAccount()
        {

        }


        /// <summary>
        /// Runs only when Enabled is Yes. Otherwise Output is never set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    bool status = false;
                    string resultFalseInfo = string.Empty;
                    // The cast, the decryption and the Uri creation all run in the outer try. A
                    // failure in any of them skips the request and goes straight to the outer
                    // catch.
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(
                            new Uri(Decrypt.TripleDES(((KasConnection)session.Get(context)).getKasConnection(), Globals.GetString(Globals.lsb)) + string.Format("&kas_action=delete_mailaccount&mail_login={0}", EncodeQueryValue(MailLogin.Get(context)))));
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

                        // Skips 16 characters past "returnstring =" and cuts at the next quote.
                        // For example, returnstring = "TRUE" gives TRUE.
                        string result = responseText.Trim().Substring(responseText.IndexOf("returnstring =") + 16);
                        string CleanResult = result.Substring(0, result.IndexOf('"'));
                        // The comparison is case-insensitive. Any other text, such as an error
                        // code from the service, is kept for the failure track message.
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
                        // The original message is kept and prefixed, and the outer catch then
                        // formats and tracks it.
                        throw new Exception("Delete mail account failed : " + wsEx.Message);
                    }

                    // Reached only after the reply was parsed, so an exception leaves Output unset
                    // rather than false.
                    Output.Set(context, status);

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {

                        if (status)
                        {
                            TrackData("Delete mail account from the specified AutoKAS account has been completed successfully", "Done", context);
                        }
                        else
                        {
                            TrackData("Delete mail account failed", resultFalseInfo, context);
                        }
                    }
                }
                catch (Exception ee)
                {
                    // Builds the tracked text from the exception message, plus the inner exception
                    // when one is present.
                    string infoResult = "An error has occurred. The error is \"" + ee.Message.ToString() + "\"";
                    if (ee.InnerException != null && ee.InnerException.ToString().Length > 0)
                    {
                        infoResult = infoResult + "\nAdditional error info: \"" + ee.InnerException.ToString() + "\"";
                    }

                    TrackData("", infoResult, context);
                    // Only a StopOnError value of Yes stops the workflow. Otherwise the error is
                    // just tracked.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(infoResult);
                    }
                }

            }
        }

        /// <summary>
        /// Maps null to an empty string and percent-encodes everything else. For example, "user 1"
        /// becomes "user%201".
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }



    }
}
