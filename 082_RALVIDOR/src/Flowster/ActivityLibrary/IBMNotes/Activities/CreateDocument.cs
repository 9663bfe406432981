/*
 * Creates a contact-style document in a Domino database through its HTTP data API, then reports
 * the UNID and modification time of the most recently modified document. Execute casts the
 * connection input, stores the chosen database on it and calls MakeRequest. MakeRequest POSTs a
 * JSON body built from the name, email, city and rich-text content inputs. Because MakeRequest
 * discards every failure, Execute then lists the documents through MakeRequestGetDocuments, sorts
 * them by ModifiedDate and treats the last one as the result. Messages go out through TrackData,
 * and StopOnError decides whether the outer handler rethrows.
 */
using System;
using System.Activities;
using System.Activities.Presentation.PropertyEditing;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Net;
using System.Text;
using System.IO;

using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Classes;
using RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Designers;
using RALVIDOR.Flowster.Common.ActivityLibrary.Attributes;
using RALVIDOR.Flowster.Common.ActivityLibrary.ParameterEditors;
using RALVIDOR.Flowster.Common.ActivityLibrary.Classes;

using RALVIDOR.Helpers.Cryptography;

namespace RALVIDOR.Flowster.ActivityLibrary.IBMNotes.Activities
{
    /// <summary>
    /// This activity will create a document in IBM Domino
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_add_16x16.png")]
    [DisplayName("Create Document")]
    [CustomDescriptionAttribute("Creates a IBM Domino document")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(CreateContactDesigner))]
    public sealed partial class CreateDocument : RALVIDORActivityBase
    {
        public CreateDocument() { }

        /// <summary>
        /// Must hold a DominoConnection at run time, because Execute casts it directly; a value of
        /// another type fails the cast and is tracked as a connection failure.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Connection")]
        [Description("IBM Notes Host connection." + "The Output from Connect to IBM Notes activity should be used as Input here")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<Object> IBMNotesConnection { get; set; }

        /// <summary>
        /// Copied onto the connection's Database before the request, so it replaces whatever
        /// database the connection carried and becomes the path segment of the API URL.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Database")]
        [Description("Enter the IBM Notes Database Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Database { get; set; }

        [Category("Parameters")]
        [DisplayName("First Name")]
        [Description("Enter the Document User First Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> FirstName { get; set; }

        [Category("Parameters")]
        [DisplayName("Last Name")]
        [Description("Enter the Document User Last Name")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> LastName { get; set; }

        [Category("Parameters")]
        [DisplayName("EMail")]
        [Description("Enter the Document User EMail")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> EMail { get; set; }

        /// <summary>
        /// Sent as the data of a rich-text Body item with contentType text/html, so markup in this
        /// value is stored as HTML.
        /// </summary>
        [Category("Parameters")]
        [DisplayName("Content")]
        [Description("Enter the Document User Content")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> Content { get; set; }

        [Category("Parameters")]
        [DisplayName("City")]
        [Description("Enter the Document User City")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> City { get; set; }

        /// <summary>
        /// Set only when the document list is non-empty, and then taken from whichever listed
        /// document has the latest ModifiedDate.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("New UNID")]
        [Description("Outputs the new UNID of the document")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> UNIDOutput { get; set; }

        [Category("Read-Only Output")]
        [DisplayName("Modified Date")]
        [Description("Outputs the ModifiedDate of the document")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<String> ModifiedDate { get; set; }

        /// <summary>
        /// Execute sets this only in its inner catch, and only to false; a run that completes
        /// leaves it unassigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        /// <summary>
        /// Builds and sends the POST for the new document; the returned list is always empty, and
        /// Execute ignores it.
        /// </summary>
        private List<Contact> MakeRequest(DominoConnection connection, NativeActivityContext context)
        {
            // Every exception in this block is caught and dropped without tracking, including the
            // one thrown below for a non-OK status, so Execute cannot learn from this call whether
            // creation worked.
            try {
                var httpWebRequest = WebRequest.Create("http://" + connection.ServerName + "/" + connection.Database + "/api/data/documents") as HttpWebRequest;
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                var streamWriter = new StreamWriter(httpWebRequest.GetRequestStream());
                // JsonConvert.ToString turns each input into a quoted JSON string literal with
                // escaping, so a double quote inside a name cannot end the string early and break
                // the hand-built object.
                string postData = "{ \"Firstname\":" + JsonConvert.ToString(this.FirstName.Get(context)) + "," +
                "\"LastName\":" + JsonConvert.ToString(this.LastName.Get(context)) + "," +
                "\"EMail\":" + JsonConvert.ToString(this.EMail.Get(context)) + "," +
                "\"Body\":{\"contentType\":\"text/html\",\"data\":" + JsonConvert.ToString(this.Content.Get(context)) + ",\"type\":\"richtext\"}," +
                "\"City\":" + JsonConvert.ToString(this.City.Get(context)) + "}";
                // UTF-8 without a byte order mark, so the body bytes begin directly with the
                // opening brace.
                byte[] data = new UTF8Encoding(false).GetBytes(postData);
                httpWebRequest.Method = "POST";
                httpWebRequest.ContentType = "application/json";
                Stream stream = httpWebRequest.GetRequestStream();
                stream.Write(data, 0, data.Length);
                stream.Close();
                // The connection's stored password is TripleDES-decrypted here and paired with its
                // user name as the request credentials.
                httpWebRequest.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb))); // Name and password  

                using (var httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse) {
                    // GetResponse already throws a WebException for error statuses; this check
                    // also turns any other status besides 200 OK into an exception, and both cases
                    // end in the catch below.
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK) {
                        throw new Exception(String.Format(
                        "Server error (HTTP {0}: {1}).",
                        httpWebResponse.StatusCode,
                        httpWebResponse.StatusDescription));
                    }

                    // The success message is tracked only when TrackOutputs is Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("", "Document created", context);
                    }
                }
            }
            catch {
                ;
            }

            return new List<Contact>();
        }

        protected override void Execute(NativeActivityContext context)
        {
            // Runs only when Enabled is Yes; otherwise it returns without touching any output.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    try {
                        // A failed cast or a null connection makes the next lines throw, and the
                        // inner catch reports that as a connection failure.
                        DominoConnection connection = (DominoConnection)this.IBMNotesConnection.Get(context);
                        connection.Database = Database.Get(context);
                        MakeRequest(connection, context);
                        // The created document is not read from the POST response. Instead, the
                        // full list is fetched and then sorted ascending by ModifiedDate.
                        var docs = MakeRequestGetDocuments(connection).ToList();

                        // This lambda compares each Document's own ModifiedDate, not the
                        // activity's ModifiedDate output argument.
                        docs.Sort((Document a, Document b) =>
                        {
                            return a.ModifiedDate.CompareTo(b.ModifiedDate);
                        });

                        // After the ascending sort, the last element is the newest. For example,
                        // documents modified at 09:00, 09:30 and 09:10 sort to 09:00, 09:10,
                        // 09:30, and the 09:30 one is picked. An empty list gives null.
                        var doc = docs.LastOrDefault();

                        if (doc != null) {
                            ModifiedDate.Set(context, doc.Modified);
                            UNIDOutput.Set(context, doc.UNID);
                            if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                                TrackData("Modified", doc.Modified, context);
                                TrackData("UNID", doc.UNID, context);
                            }
                        }
                        else {
                            // This failure message is tracked regardless of TrackOutputs.
                            TrackData("", "Could not create document", context);
                        }
                    }
                    catch (Exception ex) {
                        // Any exception from the steps above, whether from the cast, the fetch or
                        // the sort, is tracked with its message as the first TrackData argument.
                        TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception generalException) {
                    // Reached only if the inner handler itself throws, because the inner catch
                    // already takes every Exception. For example, a message Timeout yields An
                    // error has occurred. The error is "Timeout", followed by the inner exception
                    // text on a new line when there is one.
                    string exceptionString = "An error has occurred. The error is \""
                                + generalException.Message.ToString() + "\"";

                    if (generalException.InnerException != null &&
                        generalException.InnerException.ToString().Length > 0) {
                        exceptionString = exceptionString
                                + "\nAdditional error info: \""
                                + generalException.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionString, context);

                    // With StopOnError set to Yes, the workflow fails with a new exception
                    // carrying the composed text; otherwise the activity ends after tracking it.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                        throw new Exception(exceptionString);
                    }
                }
            }
        }
    }
}
