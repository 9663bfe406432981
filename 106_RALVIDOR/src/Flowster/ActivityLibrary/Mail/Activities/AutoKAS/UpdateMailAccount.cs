/*
 * Updates a mail account through the AutoKAS HTTP interface with a single GET request. Execute
 * decrypts the base URL held by the KasConnection in the session argument and appends the update
 * action, the login and the responder text. It then appends each optional setting that has a
 * non-empty value, with every value percent-encoded by EncodeQueryValue. The reply text is
 * searched for a returnstring value: TRUE in any case sets Output to true, and anything else is
 * kept as the failure message. The inherited Enabled, TrackOutputs and StopOnError switches govern
 * whether it runs, what is tracked and whether errors are rethrown.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.AutoKAS;
using System.Net;
using System.IO;
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Activities.AutoKAS
{
    [ActivityTreePath("Flowster Solutions/Mail/AutoKAS")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_edit_16x16.png")]
    [DisplayName("Update mail account")]
    [CustomDescription("Update the desired mail account from the specified AutoKAS account")]
    [ShowInToolbox(true)]
    [Designer(typeof(UpdateMailAccountDesigner))]
    public sealed class UpdateMailAccount : RALVIDORActivityBase
    {
        public UpdateMailAccount() { }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AutoKAS Connection. The Output from Connect To AutoKAS activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> session { get; set; }

        /// <summary>
        /// This is a plain string, not a workflow argument, and Execute treats it as ciphertext. It
        /// is decrypted with TripleDES using the same key as the connection URL before it is added
        /// to the request.
        /// </summary>
        [Description("Enter the new mail password")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("Mail new password")]
        [Editor(typeof(PasswordEditor), typeof(DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail login")]
        [Description("Enter the mail login of the mail address.")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> mail_login { get; set; }

        /// <summary>
        /// Although it is marked required, it goes through the optional-argument loop, so an empty
        /// value is left out of the request.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Responder")]
        [Description("Enter the responder of the mail address." +
            " N|Y or start|end (start and end as Timestamps with ' | ' ) ")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<string> Responder { get; set; }

        /// <summary>
        /// This is a designer string rather than an argument; it is added only when not null, and
        /// the loop then drops it if it is empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mail responder content type (opt)")]
        [Description("(This parameter is optional) Enter the mail responder content type of the mail address." +
            "" +
            " Optional formats: html|text (default text)" +
            " Select a value from the drop-down list only if you want to modify it ")]
        [DefaultValue("")]
        [Editor(typeof(HtmlTextEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string mail_responder_content_type { get; set; }

        /// <summary>
        /// This value is always written into the URL, even when empty, because it belongs to the
        /// fixed query text rather than the optional list.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Responder text")]
        [Description("Enter the responder text of the mail address. ")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> responder_text { get; set; }

        [Category("Parameters")]
        [DisplayName("Copy address (opt)")]
        [Description("(This parameter is optional)  Enter the copy recipient addresses in format RFC2822" +
            " (multiple addresses separated with commas possible)")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> copy_adress { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail sender alias (opt)")]
        [Description("(This parameter is optional)  Enter the mail sender alias : allow alias addresses ")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> mail_sender_alias { get; set; }

        [Category("Parameters")]
        [DisplayName("Is active (opt)")]
        [Description("(This parameter is optional)  Make the mailbox active: Y | N . Select a value from the drop-down list only if you want to modify it")]
        [DefaultValue("")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string is_active { get; set; }

        /// <summary>
        /// Execute sends only the first character of this value.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mail xlist enabled (opt)")]
        [Description("(This parameter is optional)  Make the XLIST active: Y | N . Select a value from the drop-down list only if you want to modify it")]
        [DefaultValue("")]
        [Editor(typeof(YesNoEditor), typeof(PropertyValueEditor))]
        [Browsable(true)]
        public string mail_xlist_enabled { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist sent (opt)")]
        [Description("(This parameter is optional)  Change the XLIST 'Sent Items' name ")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> mail_xlist_sent { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist drafts (opt)")]
        [Description("(This parameter is optional)  Change the XLIST 'Drafts' name")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> mail_xlist_drafts { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist trash (opt)")]
        [Description("(This parameter is optional)  Change the XLIST 'Trash' name ")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> mail_xlist_trash { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist spam (opt)")]
        [Description("(This parameter is optional)  Change the XLIST 'Spam' name")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [Browsable(true)]
        public InArgument<string> mail_xlist_spam { get; set; }

        /// <summary>
        /// This is assigned only after the request and the reply parsing finish. When Enabled is
        /// not Yes or an error occurs, Execute does not set it.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the mail account was updated successfully then TRUE, otherwise FALSE.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    // success status
                    bool outputStatus = false;
                    // This holds the reply value when it is not TRUE, so the failure tracking
                    // entry can show it.
                    string resultMessage = string.Empty;

                    // get the given session
                    RALVIDOR.Flowster.ActivityLibrary.Classes.KasUser.KasConnection kasC = (RALVIDOR.Flowster.ActivityLibrary.Classes.KasUser.KasConnection)session.Get(context);

                    // build all optional arguments into an array
                    Dictionary<string, string> allOptArgs = new Dictionary<string, string>();
                    // Each key already ends in '=', so the loop below only prefixes '&' and
                    // appends the encoded value. Each key is added once, because Add throws on a
                    // repeated key.
                    allOptArgs.Add("responder=", Responder.Get(context));
                    // Only null is checked here; an empty string is still added and is then
                    // dropped by the empty-value test in the loop.
                    if (mail_responder_content_type != null)
                        allOptArgs.Add("mail_responder_content_type=", mail_responder_content_type);
                    // The password is decrypted at this point and is sent percent-encoded inside
                    // the query string.
                    allOptArgs.Add("mail_new_password=", Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb)));
                    allOptArgs.Add("copy_adress=", copy_adress.Get(context));
                    allOptArgs.Add("mail_sender_alias=", mail_sender_alias.Get(context));
                    // YesNoEditor values such as Yes or No are cut to one letter by Substring(0,
                    // 1), so No becomes N.
                    if (mail_xlist_enabled != null)
                        allOptArgs.Add("mail_xlist_enabled=", mail_xlist_enabled.Substring(0, 1));
                    allOptArgs.Add("mail_xlist_drafts=", mail_xlist_drafts.Get(context));
                    allOptArgs.Add("mail_xlist_sent=", mail_xlist_sent.Get(context));
                    allOptArgs.Add("mail_xlist_trash=", mail_xlist_trash.Get(context));
                    allOptArgs.Add("mail_xlist_spam=", mail_xlist_spam.Get(context));

                    // use the variable from the activity argument 
                    string connectionUrlString = Decrypt.TripleDES(kasC.getKasConnection(), 
                                                                               Globals.GetString(Globals.lsb)) +
                                                                               string.Format("&kas_action=update_mailaccount&mail_login={0}&responder_text={1}", EncodeQueryValue(mail_login.Get(context)), EncodeQueryValue(responder_text.Get(context)));

                    foreach (var item in allOptArgs)
                    {
                        // Null and empty values are skipped, so an optional setting left blank is
                        // not sent at all.
                        if(!string.IsNullOrEmpty(item.Value))
                            connectionUrlString += "&" + item.Key + EncodeQueryValue(item.Value);
                    }

                    // start request
                    HttpWebRequest webRequest = (HttpWebRequest)WebRequest.Create(new Uri(connectionUrlString));

                    // Every parameter, the password included, travels in the URL of this GET
                    // request.
                    webRequest.Method = "GET";

                    string jSonRes = "";

                    // get response
                    try
                    {
                        // The using blocks dispose the response and the reader even when reading
                        // throws. Any failure here, including an HTTP error status that
                        // GetResponse raises as a WebException, is rewrapped by the catch below.
                        using (WebResponse response = webRequest.GetResponse())
                        {
                            using (StreamReader streamReader = new StreamReader(response.GetResponseStream()))
                            {
                                jSonRes = streamReader.ReadToEnd();
                            }
                        }
                        // The start index is 16 characters past the beginning of the marker: its
                        // 14 characters plus two more. For a reply containing returnstring =
                        // "TRUE", this lands on the T.
                        string tmpResult = jSonRes.Trim().Substring(jSonRes.IndexOf("returnstring =") + 16);
                        // The value ends at the next double quote. If there is none, IndexOf
                        // returns -1 and Substring throws, which lands in the catch below.
                        string result = tmpResult.Substring(0, tmpResult.IndexOf('"'));
                        // The reply is compared case-insensitively with Boolean.TrueString, so
                        // TRUE, True and true all count as success.
                        if (result.ToLower().Equals(Boolean.TrueString.ToLower())) // success
                        {
                            outputStatus = true;
                        }
                        else
                        {
                            resultMessage = result;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Only the message is kept and the original exception is not attached, so
                        // the outer catch finds no inner exception to append.
                        throw new Exception("Adding new mail account failed : " + ex.Message);
                    }

                    // send back the status
                    Output.Set(context, outputStatus);

                    // track the result
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        // A result other than TRUE is tracked with the reply text as its second
                        // value and is not raised as an exception.
                        if (outputStatus)
                            TrackData("Updating mail account has been completed successfully", "Done", context);
                        else
                            TrackData("Updating mail account failed", resultMessage, context);
                    }
                }
                catch (Exception ex)
                {
                    // This catch receives failures from every step above, including a missing or
                    // wrong-typed session, decryption of the password or URL, and the rewrapped
                    // request errors.
                    string ex_msg = "An error has occurred. The error is \"" + ex.Message + "\"";
                    // add additional info if exists
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ex_msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // track the error
                    TrackData("", ex_msg, context);

                    // Unless StopOnError is Yes, the error is only tracked and Output stays
                    // unassigned.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ex_msg);
                    }
                }
            }
        }

        /// <summary>
        /// Returns an empty string for null or empty input and otherwise applies
        /// Uri.EscapeDataString, so characters such as &amp;, = and spaces cannot break the query.
        /// For example, a b&amp;c becomes a%20b%26c.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return string.IsNullOrEmpty(value) ? string.Empty : Uri.EscapeDataString(value);
        }
    }
}
