/*
 * Fetches one Notes document from a Domino server's REST data API by its UNID and copies six of
 * its JSON fields to the workflow outputs. Execute reads the connection argument, writes the
 * chosen database name onto it, and passes it to MakeRequest. MakeRequest builds the URL from the
 * connection's server and database plus the UNID argument, signs in with the connection's user
 * name and decrypted password, and parses the JSON reply. The outputs are set only after a 200
 * response has been parsed. Execute must set connection.Database before calling MakeRequest,
 * because the URL reads it.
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
using System.Activities.Presentation.Model;
using System.Collections.Generic;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Diagnostics.Contracts;
using System.IO;
using System.Net;
namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    // Start ActivityLibraryOperationsInformation
    // FriendlyName = Get Document By UNID 	
    // Description = Gets document by UNID 	
    // EndActivityLibraryOperationsInformation
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_16x16.png")]
    [DisplayName("Get Document By UNID")]
    [CustomDescriptionAttribute("Gets document by UNID")]
    [ActivityTreePathAttribute("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolboxAttribute(true)]
    [Designer(typeof(GetContactsDesigner))]
    public sealed class GetDocumentInfoByUnid : RALVIDORActivityBase
    {
        public GetDocumentInfoByUnid()
        {
        }
        #region Parameters
        /// <summary>
        /// Expected to hold a DominoConnection. Execute casts the object to that type, so any other
        /// value fails the cast and goes to the connection-error path.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection." +
                            "The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Execute writes this onto connection.Database, and it becomes the path segment after the
        /// server name in the request URL.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Notes Database Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> Database { get; set; }

        /// <summary>
        /// Read inside MakeRequest and appended as the last segment of the request URL.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("UNID")]
        [Description("Enter the IBM Notes UNID")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public InArgument<string> UNID { get; set; }


        /// <summary>
        /// The six string outputs below take their values from keys in the JSON reply. A key
        /// missing from the reply leaves its output null, because converting a missing JToken to
        /// string gives null.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("MailServer")]
        [Description("Outputs the IBM Notes Document MailServer ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> MailServer { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Created")]
        [Description("Outputs the IBM Notes Document created date ")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Created { get; set; }

        /// <summary>
        /// Filled from the "ClntPltfrm" key of the reply.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Platform")]
        [Description("Outputs the IBM Notes Document Platform")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Platform { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Owner")]
        [Description("Outputs the IBM Notes Document owner")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Owner { get; set; }

        /// <summary>
        /// Filled from the "ClntMachine" key of the reply.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Machine")]
        [Description("Outputs the IBM Notes Document Machine")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Machine { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Modified")]
        [Description("Outputs the IBM Notes Document modified date")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<string> Modified { get; set; }

        /// <summary>
        /// Set to false by Execute's inner handler when any step of the request throws.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(System.Activities.Presentation.PropertyEditing.DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }
        #endregion
        /// <summary>
        /// Sends the GET for the configured UNID and writes the parsed fields into the activity's
        /// outputs through context.
        /// </summary>
        private List<Contact> MakeRequest(DominoConnection connection, NativeActivityContext context)
        {
            try
            {
                var request = WebRequest.Create("http://" + connection.ServerName
                    + "/" + connection.Database + "/api/data/documents/unid/" + UNID.Get(context))
                        as HttpWebRequest;
                request.Method = "GET";
                request.ContentType = "application/xml";
                // The connection stores the password encrypted. It is decrypted with TripleDES,
                // using a key string obtained from Globals, before it goes into the request
                // credentials.
                request.Credentials = new NetworkCredential(connection.Username,
                    Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb)));

                // The using block disposes the response, which releases the underlying connection,
                // on every exit path, including the throw below.
                using (var response = request.GetResponse() as HttpWebResponse)
                {
                    // GetResponse already raises a WebException for error status codes. This check
                    // therefore only rejects success or redirect codes other than 200, such as
                    // 204.
                    if (response.StatusCode != HttpStatusCode.OK)
                    {
                        throw new Exception(String.Format(
                            "Server error (HTTP {0}: {1}).",
                            response.StatusCode,
                            response.StatusDescription));
                    }
                    try
                    {
                        JObject result;
                        // ReadToEnd buffers the whole body before parsing. Disposing the reader at
                        // the end of the block also closes the response stream.
                        using (StreamReader reader = new StreamReader(response.GetResponseStream()))
                        {
                            // The reply must be a single JSON object. Any other top-level shape,
                            // such as an array, makes this cast throw before any output is set.
                            result = (JObject)JsonConvert.DeserializeObject(reader.ReadToEnd());
                        }
                        // The JSON keys differ from the output names. ClntMachine feeds Machine,
                        // ClntPltfrm feeds Platform, and the "@"-prefixed keys feed Created and
                        // Modified.
                        DocumentInfo doc = new DocumentInfo()
                        {
                            created = (string)result["@created"],
                            modified = (string)result["@modified"],
                            MailServer = (string)result["MailServer"],
                            ClientMachine = (string)result["ClntMachine"],
                            ClientPlatform = (string)result["ClntPltfrm"],
                            Owner = (string)result["Owner"]
                        };
                        Created.Set(context, doc.created);
                        Modified.Set(context, doc.modified);
                        MailServer.Set(context, doc.MailServer);
                        Owner.Set(context, doc.Owner);
                        Machine.Set(context, doc.ClientMachine);
                        Platform.Set(context, doc.ClientPlatform);
                        // The comparison is case-sensitive string equality against "Yes", so a
                        // value such as "yes" turns tracking off.
                        if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString())
                        {
                            TrackData("Created", doc.created, context);
                            TrackData("Modified", doc.modified, context);
                            TrackData("MailServer", doc.MailServer, context);
                            TrackData("ClientMachine", doc.ClientMachine, context);
                            TrackData("Owner", doc.Owner, context);
                        }
                    }
                    catch { }
                    return new List<Contact>();
                }
            }
            catch { }
            return new List<Contact>();
        }

        /// <summary>
        /// Called by the workflow runtime. When Enabled is anything other than "Yes", it returns at
        /// once and no output is assigned.
        /// </summary>
        protected override void Execute(NativeActivityContext context)
        {
            if (Enabled == YesNoEditor.YesNo.Yes.ToString())
            {
                try
                {
                    try
                    {
                        // A null argument passes the cast and then fails on the next line with a
                        // NullReferenceException. An object of another type raises an
                        // InvalidCastException here. Both go to the handler below.
                        DominoConnection connection = (DominoConnection)IBMNotesConnection.Get(context);
                        // Must run before MakeRequest, whose URL is built from
                        // connection.Database.
                        connection.Database = Database.Get(context);
                        MakeRequest(connection, context);
                    }
                    catch (Exception e)
                    {
                        // Records the exception message as the tracking key, with fixed text as
                        // the value, and then marks Status false.
                        TrackData(e.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }

                catch (Exception e)
                {
                    // Reached only when the inner handler itself throws. Builds a message from the
                    // exception and, when present, the full text of its inner exception.
                    string exceptionDetails = "An error has occurred. The error is \"" + e.Message.ToString() + "\"";
                    // The Length check skips an inner exception whose ToString is empty.
                    if (e.InnerException != null && e.InnerException.ToString().Length > 0)
                    {
                        exceptionDetails += "\nAdditional error info: \"" + e.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionDetails, context);
                    // With StopOnError set to "Yes", the failure is raised again as a new
                    // Exception carrying only the composed text, which faults the activity.
                    // Otherwise the activity ends normally after logging.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString())
                    {
                        throw new Exception(exceptionDetails);
                    }
                }
            }
        }
    }
}
