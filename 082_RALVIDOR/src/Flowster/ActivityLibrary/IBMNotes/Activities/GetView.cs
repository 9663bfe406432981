/*
 * Reads a Domino view with the ReadViewEntries command and returns non-empty text values from the
 * reply as a list, plus a success flag. Execute stores Database, View and Command on the
 * connection object, and MakeRequest builds the URL from those fields. MakeRequest then sends an
 * authenticated GET and filters the XML reply with LINQ to XML. Any failure inside MakeRequest
 * yields an empty list instead of an exception, so the three connection fields must be set before
 * the call and an empty output can mean either no matches or a failed request.
 */
using RALVIDOR.Helpers.Cryptography;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Net;
using System.Xml.Linq;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get View")]
    [CustomDescriptionAttribute("Get IBM Notes View")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetView : RALVIDORActivityBase
    {
        public GetView() : base() { }

        /// <summary>
        /// Cast to DominoConnection in Execute; a value of any other type throws there and ends
        /// with Status false.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection." + "The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Becomes the path segment after the database and before the '?', inserted without
        /// escaping.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("View")]
        [Description("Enter the IBM Notes View")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> View { get; set; }

        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Notes Database Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<string> DatabaseName { get; set; }

        /// <summary>
        /// Holds the filtered text values from MakeRequest; the list is empty when the request or
        /// the parsing failed.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Users List")]
        [Description("Outputs a list of users for a specific account")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<List<string>> Users { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        /// <summary>
        /// Reads ServerName, Database, View, Command, Username and EncryptedPassword from the
        /// connection. Returns the parsed list, or a new empty list when anything throws, because
        /// the bare catch swallows every exception.
        /// </summary>
        private List<string> MakeRequest(DominoConnection connection)
        {
            try
            {
                var request = WebRequest.Create("http://" + connection.ServerName + "/" + connection.Database + "/" + connection.View + "?" + connection.Command) as HttpWebRequest;

                request.Method = "GET";
                request.ContentType = "application/xml";
                // The stored password is decrypted with the key from
                // Globals.GetString(Globals.lsb) just before use and passed only as network
                // credentials.
                request.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // Any non-200 reply that GetResponse did not already reject is turned into an
                    // exception, which the catch below converts into an empty list.
                    if (response.StatusCode != HttpStatusCode.OK)
                        throw new Exception(String.Format("Server error (HTTP {0}: {1}).", response.StatusCode, response.StatusDescription));

                    // Only the root's first child element is examined: its "entrydata" children
                    // are taken, then their "text" children with a non-empty value, in document
                    // order. Example: entrydata(text "Ann"), entrydata(text ""), entrydata(number
                    // "5") yields ["Ann"]. Names match only without a namespace, and a root with
                    // no child element makes FirstOrDefault return null, so the next call throws
                    // and an empty list is returned.
                    var xml = XElement.Parse(new StreamReader(response.GetResponseStream()).ReadToEnd()).Elements().FirstOrDefault().Elements().Where(a => a.Name == "entrydata").Elements().Where(a => a.Value != "").Where(a => a.Name == "text").Select(a => a.Value).ToList();

                    return xml;
                }
            }
            catch { }
            return new List<string>();
        }

        protected override void Execute(NativeActivityContext context)
        {
            if (base.Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        var connection = (DominoConnection)IBMNotesConnection.Get(context);
                        connection.Database = DatabaseName.Get(context);
                        // Fixed here and appended after the '?' in the URL that MakeRequest
                        // builds.
                        connection.Command = "ReadViewEntries";
                        connection.View = View.Get(context);
                        List<string> users = MakeRequest(connection);
                        Users.Set(context, users);
                        Status.Set(context, true);

                        if (base.TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            // An empty list is tracked as a single "No user found" record;
                            // otherwise each value is tracked as the label, with an empty value.
                            if (users.Count > 0)
                            {
                                foreach (string user in users)
                                {
                                    base.TrackData(user, "", context);
                                }
                            }
                            else
                            {
                                base.TrackData("No user found", "", context);
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        // The message goes in the first TrackData argument and a fixed connection
                        // text in the second, whatever step failed.
                        base.TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception ex)
                {
                    // Reached only when the inner catch block throws; the message includes the
                    // inner exception's full text when present and is rethrown as a new Exception
                    // when StopOnError is Yes.
                    String activityErrorMessage = "An error has occurred. The error is " + "\"" + ex.Message.ToString() + "\"";
                    if (ex.InnerException != null && ex.InnerException.ToString().Length > 0)
                    {
                        activityErrorMessage = activityErrorMessage + "\n" + "Additional error info: " + "\"" + ex.InnerException.ToString() + "\"";
                    }
                    base.TrackData("", activityErrorMessage, context);
                    if (base.StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(activityErrorMessage);
                    }
                }
            }
        }
    }
}
