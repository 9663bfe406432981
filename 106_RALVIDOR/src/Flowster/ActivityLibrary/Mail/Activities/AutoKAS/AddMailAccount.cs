/*
 * Adds a mail account to an AutoKAS account as a workflow activity by sending one HTTP GET
 * request. Execute takes the KasConnection produced by ConnectToAutoKAS and decrypts its stored
 * connection string into the base of the request URL. It then appends the action, the required
 * fields and each optional field that has a non-empty value, percent-encoding every value with
 * EncodeQueryValue. The reply text is cut apart by string search for its returnstring and
 * returninfo values, which feed the two outputs and optional tracking. Errors are tracked through
 * TrackData and rethrown only when StopOnError is Yes.
 */
using System;
using System.Activities;
using System.Collections.Generic;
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
    [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ActivityTreeIcon("TalveNix.Common.Resources.Images.add_Dir_16x16.png")]
    [DisplayName("Add mail account")]
    [CustomDescription("Adds a new mail account to the specified AutoKAS account")]
    [ActivityTreePath("Flowster Solutions/Mail/AutoKAS")]
    [ShowInToolbox(true)]
    [Designer(typeof(AddMailAccountDesigner))]
    public sealed class AddMailAccount : RALVIDORActivityBase
    {

        /// <summary>
        /// Execute casts this value straight to KasConnection. Any other object, or a missing one,
        /// makes the cast or the following call throw, and the outer catch in Execute handles it.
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
        /// A plain design-time string, not a workflow argument. Execute decrypts it with TripleDES
        /// before sending it, so the value kept here is expected to be in encrypted form.
        /// </summary>
        [Description("Enter mail password")]
        [Category("Parameters")]
        [Browsable(true)]
        [DisplayName("MailPassword")]
        [RequiredArgument]
        [Editor(typeof(PasswordEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public string Password { get; set; }

        [Category("Parameters")]
        [DisplayName("Local part")]
        [Description("Enter the Local part of the mail address. Without the domain. E.g. kontakt")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Local { get; set; }

        [Category("Parameters")]
        [DisplayName("Domain part")]
        [Description("Enter the Domain part of the mail address. E.g. mydomain.de")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Domain { get; set; }

        /// <summary>
        /// The constructor sets this to "N". Its value is sent as responder= only when it is
        /// non-empty.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Responder (opt)")]
        [Description("(This parameter is optional) Enter the responder of the mail address. N|Y or start|end (start and end as Timestamps with ' | ' , default N) ")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Responder { get; set; }

        /// <summary>
        /// A plain string rather than an argument. The constructor defaults it to the "text" member
        /// name of HtmlTextEditor.HtmlText.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mail responder content type (opt)")]
        [Description("(This parameter is optional) Enter the mail responder content type of the mail address. Optional formats: html|text (default text) ")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.HtmlTextEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string mail_responder_content_type { get; set; }

        /// <summary>
        /// Unlike the optional fields, this one always goes into the fixed part of the URL. A null
        /// value becomes an empty responder_text= because of EncodeQueryValue.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Responder text")]
        [Description("Enter the responder text of the mail address. ")]
        [RequiredArgument]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> responder_text { get; set; }

        [Category("Parameters")]
        [DisplayName("Copy address (opt)")]
        [Description("(This parameter is optional)  Enter the copy recipient addresses in format RFC2822 (multiple addresses separated with commas possible, default empty) ")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> copy_adress { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail sender alias (opt)")]
        [Description("(This parameter is optional)  Enter the mail sender alias : allow alias addresses (default empty) ")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> mail_sender_alias { get; set; }

        /// <summary>
        /// Only the first character is sent, so "Yes" becomes Y and "No" becomes N.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Mail xlist enabled (opt)")]
        [Description("(This parameter is optional)  Make the XLIST active: Y | N (default Y)")]
        [DefaultValue("")]
        [Browsable(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.YesNoEditor), typeof(System.Activities.Presentation.PropertyEditing.PropertyValueEditor))]
        public string mail_xlist_enabled { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist sent (opt)")]
        [Description("(This parameter is optional)  Make the XLIST name 'Sent Items' (default Sent)")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> mail_xlist_sent { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist drafts (opt)")]
        [Description("(This parameter is optional)  Make the XLIST name 'Drafts' (default Drafts)")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> mail_xlist_drafts { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist trash (opt)")]
        [Description("(This parameter is optional)  Make the XLIST name 'Trash' (default Trash)")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> mail_xlist_trash { get; set; }

        [Category("Parameters")]
        [DisplayName("Mail xlist spam (opt)")]
        [Description("(This parameter is optional)  Make the XLIST name 'Spam' (default Spam)")]
        [DefaultValue("")]
        [Browsable(true)]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> mail_xlist_spam { get; set; }

        /// <summary>
        /// On success this holds the returninfo value, which is the new login. On a false result it
        /// holds the returnstring text. It stays unset when an exception is caught.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs the new mail login")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> OutputMsg { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output status")]
        [Description("Outputs the result status. If the mail account was added successfully then TRUE, otherwise FALSE.")]
        [RALVIDOR.Flowster.Common.ActivityLibrary.Attributes.ShowDropDown(true)]
        [Editor(typeof(RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors.ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Output { get; set; }


        /// <summary>
        /// Seeds the defaults that the designer shows for the responder, the XLIST flag and the
        /// content type.
        /// </summary>
        public AddMailAccount()
        {

            Responder = (InArgument<string>)"N";
            mail_xlist_enabled = YesNoEditor.YesNo.Yes.ToString();
            mail_responder_content_type = HtmlTextEditor.HtmlText.text.ToString();

        }


        /// <summary>
        /// Does nothing unless Enabled is Yes. In that case no request is made and neither output
        /// is set.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {

            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {

                try
                {
                    bool status = false;
                    string resultFalseInfo = string.Empty;

                    // The connection's getKasConnection value is encrypted. It is decrypted below
                    // with the same Globals key that is used for the password.
                    KasConnection AK = (KasConnection)session.Get(context);
                    //make dictionary

                    Dictionary<string, string> data = new Dictionary<string, string>();

                    // Each key already ends in "=", so appending "&" + key + value produces a
                    // complete query pair.
                    data.Add("responder=", Responder.Get(context));
                    data.Add("mail_responder_content_type=", mail_responder_content_type);
                    data.Add("copy_adress=", copy_adress.Get(context));
                    data.Add("mail_sender_alias=", mail_sender_alias.Get(context));
                    data.Add("mail_xlist_enabled=", mail_xlist_enabled.Substring(0, 1));
                    data.Add("mail_xlist_drafts=", mail_xlist_drafts.Get(context));
                    data.Add("mail_xlist_sent=", mail_xlist_sent.Get(context));
                    data.Add("mail_xlist_trash=", mail_xlist_trash.Get(context));
                    data.Add("mail_xlist_spam=", mail_xlist_spam.Get(context));

                    //concatenate get parameters

                    string url = Decrypt.TripleDES(AK.getKasConnection(), Globals.GetString(Globals.lsb)) + string.Format("&kas_action=add_mailaccount&mail_password={0}&local_part={1}&domain_part={2}&responder_text={3}", new string[] { EncodeQueryValue(Decrypt.TripleDES(Password, Globals.GetString(Globals.lsb))), EncodeQueryValue(Local.Get(context)), EncodeQueryValue(Domain.Get(context)), EncodeQueryValue(responder_text.Get(context)) });

                    foreach (var entryData in data)
                    {
                        if (string.IsNullOrEmpty(entryData.Value) == false)
                        {
                            url = url + "&" + entryData.Key + EncodeQueryValue(entryData.Value);
                        }
                    }

                    // Creating the Uri happens outside the inner try, so a malformed URL goes
                    // straight to the outer catch without the "Adding new mail account failed"
                    // prefix.
                    System.Net.HttpWebRequest req = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(url));
                    req.Method = "GET";

                    string responseText = "";
                    try
                    {
                        // Both the response and its reader are disposed before parsing starts. The
                        // whole body is read into memory first.
                        using (System.Net.WebResponse response = req.GetResponse())
                        {
                            using (System.IO.StreamReader sr = new System.IO.StreamReader(response.GetResponseStream()))
                            {
                                responseText = sr.ReadToEnd();
                            }
                        }

                        // parse response text

                        string result = responseText.Trim().Substring(responseText.IndexOf("returnstring =") + 16);
                        // The result is the text that starts 16 characters after "returnstring =",
                        // that is, after the 14-character label plus two more characters. The text
                        // is then cut at the next double quote. For a body that begins with
                        // returnstring = "TRUE", this yields TRUE.
                        string CleanResult = result.Substring(0, result.IndexOf('"'));
                        // Both sides are lower-cased, so TRUE, True and true all count as success.
                        if (CleanResult.ToLower().Equals(bool.TrueString.ToLower()))
                        {
                            status = true;

                            // return new mail account
                            result = result.Trim().Substring(result.IndexOf("returninfo =") + 1);
                            // The earlier step skips to one character past the start of
                            // "returninfo =", and this line moves past the next quote. For
                            // returninfo = "m123", CleanResult becomes m123.
                            result = result.Trim().Substring(result.IndexOf("\"") + 1);
                            CleanResult = result.Substring(0, result.IndexOf("\""));
                            resultFalseInfo = CleanResult;
                        }
                        else
                        {
                            // On failure the returnstring text itself is kept as the message for
                            // OutputMsg and tracking.
                            resultFalseInfo = CleanResult;
                        }

                    }
                    catch (Exception wsEx)
                    {
                        // Network errors and parse errors, such as a missing quote that makes
                        // Substring throw, are rethrown with only the original message. The outer
                        // catch then reports them.
                        throw new Exception("Adding new mail account failed : " + wsEx.Message);
                    }

                    // Outputs are set only after a reply was read and parsed. Because the outer
                    // catch does not set them, both stay unset after an error.
                    OutputMsg.Set(context, resultFalseInfo);
                    Output.Set(context, status);

                    // Tracking is separate from the outputs. A false status still sets both
                    // outputs and is only tracked as a failure.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {

                        if (status)
                        {
                            TrackData("Adding new mail account to the specified AutoKAS account has been completed successfully", "Done", context);
                            TrackData("New mail login", resultFalseInfo, context);
                        }
                        else
                        {
                            TrackData("Adding new mail account failed", resultFalseInfo, context);
                        }
                    }
                }
                catch (Exception ee)
                {
                    // The message is built from the caught exception's text. The inner exception's
                    // text is appended when one is present and non-empty.
                    string infoResult = "An error has occurred. The error is \"" + ee.Message.ToString() + "\"";
                    if (ee.InnerException != null && ee.InnerException.ToString().Length > 0)
                    {
                        infoResult = infoResult + "\nAdditional error info: \"" + ee.InnerException.ToString() + "\"";
                    }

                    TrackData("", infoResult, context);
                    // When StopOnError is not Yes, the error is only tracked and the workflow goes
                    // on with the outputs unset.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(infoResult);
                    }
                }

            }
        }

        /// <summary>
        /// Percent-encodes a value per RFC 3986 and maps null to an empty string. For example, "a
        /// b&amp;c" becomes "a%20b%26c", so the value cannot break the query string.
        /// </summary>
        private static string EncodeQueryValue(string value)
        {
            return value == null ? string.Empty : Uri.EscapeDataString(value);
        }

    }
}
