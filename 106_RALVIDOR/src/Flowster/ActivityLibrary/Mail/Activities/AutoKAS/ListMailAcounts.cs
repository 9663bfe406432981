using System;
using RALVIDOR.Helpers.Cryptography;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.ComponentModel;
using System.Collections.ObjectModel;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Designers.AutoKAS;
using RALVIDOR.Flowster.ActivityLibrary.Mail.Classes;

namespace RALVIDOR.Flowster.ActivityLibrary.Mail.Activities.AutoKAS
{
    [ActivityTreePath("Flowster Solutions/Mail/AutoKAS")]
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("List mail accounts")]
    [CustomDescription("Lists all mail accounts and their information from the specified AutoKAS account")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetMailAcountsDesigner))]
    public sealed class ListMailAcounts : RALVIDORActivityBase
    {
        public ListMailAcounts() { }

        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("AutoKAS Connection. The Output from Connect To AutoKAS activity should be used as Input for this parameter.")]
        [DefaultValue("")]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        [ShowDropDown(true)]
        [RequiredArgument]
        [Browsable(true)]
        public InArgument<object> session { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output")]
        [Description("Outputs a collection of mail accounts and their properties." +
            "To use the elements of the collection, use Get Element From Collection activity")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<Collection<string>>> Output { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output Rows Count")]
        [Description("Outputs the number of mail accounts found on the specified AutoKAS account")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<int> mailLoginsCounter { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Output mail logins")]
        [Description("Outputs a collection of mail logins found for the specified AutoKAS account.")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<Collection<string>> OutputMailLogins { get; set; }

        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    Collection<Collection<string>> collection = new Collection<Collection<string>>();
                    Collection<string> collectionMailLogins = new Collection<string>();
                    bool outputStatus = false;
                    string resultMessage = string.Empty;

                    // use the variable from the activity argument 
                    string connectionUrlString = Decrypt.TripleDES(((RALVIDOR.Flowster.ActivityLibrary.Classes.KasUser.KasConnection)session.Get(context)).getKasConnection(), 
                                                                               Globals.GetString(Globals.lsb)) +
                                                                               "&kas_action=get_mailaccounts";
                    // start request
                    System.Net.HttpWebRequest webRequest = (System.Net.HttpWebRequest)System.Net.WebRequest.Create(new Uri(connectionUrlString));

                    webRequest.Method = "GET";

                    string jSonRes = "";

                    // get response
                    try
                    {
                        using (System.Net.WebResponse response = webRequest.GetResponse())
                        {
                            using (System.IO.StreamReader streamReader = new System.IO.StreamReader(response.GetResponseStream()))
                            {
                                jSonRes = streamReader.ReadToEnd();
                            }
                        }
                        // "returnstring =" is 14 characters, so +16 starts reading two characters
                        // past the marker. The status is everything up to the next double quote.
                        // If the marker or the quote is missing, Substring throws and the catch
                        // below rewraps the error.
                        string tmpResult = jSonRes.Trim().Substring(jSonRes.IndexOf("returnstring =") + 16);
                        string result = tmpResult.Substring(0, tmpResult.IndexOf('"'));
                        // Compares the status to "true" ignoring case. Any other status becomes
                        // the tracked failure message, and Output, OutputMailLogins and the
                        // counter stay unset.
                        if (result.ToLower().Equals(Boolean.TrueString.ToLower())) // success
                        {
                            outputStatus = true;
                            // parse result
                            collectionMailLogins = getMailLogins(jSonRes);
                            collection = getItemsCollection(jSonRes);
                            // The count is the number of parsed account rows, one per "mail_login"
                            // occurrence.
                            int aux_mailLoginsCounter = collection.Count;

                            // send back results
                            mailLoginsCounter.Set(context, aux_mailLoginsCounter);
                            Output.Set(context, collection);
                            OutputMailLogins.Set(context, collectionMailLogins);
                        }
                        else
                        {
                            resultMessage = result;
                        }
                    }
                    catch (Exception ex)
                    {
                        // Network and parsing errors get this prefix and then go to the outer
                        // catch, which tracks them and rethrows only under StopOnError.
                        throw new Exception("List all mail accounts failed : " + ex.Message);
                    }

                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                    {
                        if (outputStatus)
                            TrackData("List all mail accounts from the specified AutoKAS account has been completed successfully", "Done", context);
                        else
                            TrackData("List all mail accounts failed", resultMessage, context);

                        TrackData("Number of output mail accounts", mailLoginsCounter.Get(context).ToString(), context);
                        // On failure the collection is still empty, so only the summary and
                        // separator lines are tracked.
                        for (int i = 0; i < collection.Count; i ++)
                        {
                            TrackData(string.Empty, "***************************************", context);
                            for (int j = 0; j < collection[i].Count; j++)
                            {
                                TrackData("Output[" + i.ToString() + "][" + j.ToString() + "]", collection[i][j].ToString(), context);
                            }
                        }
                        TrackData(string.Empty, "***************************************", context);
                        for (int y = 0; y < collectionMailLogins.Count; y++)
                        {
                            TrackData("OutputMailLogins[" + y.ToString() + "]", collectionMailLogins[y].ToString(), context);
                        }
                        TrackData(string.Empty, "***************************************", context);
                    }
                }
                catch (Exception ex)
                {
                    string ex_msg = "An error has occurred. The error is \"" + ex.Message + "\"";
                    // add additional info if exists
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        ex_msg += "\nAdditional error info: \"" + ex.InnerException.ToString() + "\"";
                    }
                    // track the error
                    TrackData("", ex_msg, context);

                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(ex_msg);
                    }
                }
            }
        }

        /// <summary>
        /// Returns one login per "mail_login" occurrence, in response order: the text between the
        /// first single quote after the match and the next single quote.
        /// </summary>
        private Collection<string> getMailLogins(string resJson)
        {
            Collection<string> collection_mailLogins = new Collection<string>();

            int i = 0;
            do
            {
                i = resJson.IndexOf("mail_login", i);
                if (i != -1)
                {
                    string item = resJson.Trim().Substring(i);
                    item = item.Trim().Substring(item.IndexOf("'") + 1);
                    // get the login value
                    string keyValue = item.Substring(0, item.IndexOf("'"));
                    // add to collection
                    collection_mailLogins.Add(keyValue);
                    // Moves the search start past the current match; without it IndexOf would find
                    // the same "mail_login" again and the loop would never end.
                    i++;
                }
            } while (i != -1);

            return collection_mailLogins;
        }

        /// <summary>
        /// Builds one row per "mail_login" occurrence. Each row is a list of "key: value" strings
        /// covering every field up to the next account or the end marker.
        /// </summary>
        private Collection<Collection<string>> getItemsCollection(string resJson)
        {
            Collection<Collection<string>> collection = new Collection<Collection<string>>();
            Collection<string> collectionItem = new Collection<string>();

            int i = 0;
            do
            {
                i = resJson.IndexOf("mail_login", i);
                if (i != -1)
                {
                    // The inner loop ends when the remaining text starts with "mail_login" (the
                    // next account) or has "?>" at index 1.
                    collectionItem = new Collection<string>();
                    string item = resJson.Trim().Substring(i);
                    // get the inside '' value
                    do
                    {
                        // The key is the text before the next "\"]" and the value is the text
                        // between the following pair of single quotes. After both are read, the
                        // cursor moves 4 characters past the next "\"]".
                        string key = item.Trim().Substring(0, item.IndexOf("\"]"));
                        item = item.Trim().Substring(item.IndexOf("'") + 1);
                        string value = item.Substring(0, item.IndexOf("'"));
                        // skip the mail_password
                        item = item.Trim().Substring(item.IndexOf("\"]") + 4);
                        // mail_password is still parsed so the cursor stays in step, but it is
                        // never added to a row.
                        if (key != "mail_password")
                            collectionItem.Add((key + ": " + value));
                    } while (item.IndexOf("mail_login") != 0 && item.IndexOf("?>") != 1);
                    
                    // add the item to the collection
                    collection.Add(collectionItem);
                    // Same reason as in getMailLogins: this starts the next search after the
                    // current match.
                    i++;
                }
            } while (i != -1);

            return collection;
        }
    }
}
