/*
 * Deletes one Domino document, addressed by its UNID, through an HTTP DELETE on the database's
 * data API. Execute casts the connection input, sets its Database from the Database input and
 * calls MakeRequest. MakeRequest builds the URL, attaches the decrypted credentials and checks for
 * 200 OK. It discards every failure, so a missing document or a server error shows only as the
 * absence of the Document deleted tracking entry. Failures outside it go through the same
 * two-level handler as CreateDocument, where StopOnError decides whether to rethrow.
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
    /// This activity will delete a document in IBM Domino
    /// </summary>
    [ActivityTreeIcon("TalveNix.Common.Resources.Images.vm_remove_16x16.png")]
    [DisplayName("Delete Document By UNID")]
    [CustomDescriptionAttribute("Deletes a document By UNID")]
    [ActivityTreePath("Flowster Solutions/Mail/IBM Notes")]
    [ShowInToolbox(true)]
    [Designer(typeof(DeleteContactDesigner))]
    public sealed class DeleteDocumentByUNID : RALVIDORActivityBase
    {
        public DeleteDocumentByUNID() { }

        /// <summary>
        /// Execute casts this to DominoConnection; a value of another type fails the cast and is
        /// tracked as a connection failure.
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
        /// Overwrites the connection's Database, which MakeRequest places between the server name
        /// and /api/data in the URL.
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
        [DisplayName("UNID")]
        [Description("Enter the IBM Notes UNID of the document which you want to delete")]
        [DefaultValue("")]
        [RequiredArgument]
        [Browsable(true)]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsFromValueEditor), typeof(DialogPropertyValueEditor))]
        public InArgument<String> UNID { get; set; }

        /// <summary>
        /// Only the inner catch in Execute sets this, and only to false; a delete that completes
        /// leaves it unassigned.
        /// </summary>
        [Category("Read-Only Output")]
        [DisplayName("Status")]
        [Description("Outputs the status for the IBM Notes request")]
        [ShowDropDown(true)]
        [Editor(typeof(ComboArgsForOutArgumentEditor), typeof(DialogPropertyValueEditor))]
        public OutArgument<bool> Status { get; set; }

        /// <summary>
        /// Sends the DELETE and tracks success; the returned list is always empty, and Execute
        /// discards it.
        /// </summary>
        private List<Contact> MakeRequest(DominoConnection connection, NativeActivityContext context)
        {
            // Every exception here is caught and dropped without tracking, including the one
            // thrown for a non-OK status.
            try {
                var httpWebRequest = WebRequest.Create("http://" + connection.ServerName + "/" + connection.Database + "/api/data/documents/unid/" + this.UNID.Get(context)) as HttpWebRequest;
                httpWebRequest.Method = "DELETE";
                httpWebRequest.ContentType = "application/json";
                // The credentials pair the connection's user name with its password decrypted by
                // TripleDES.
                httpWebRequest.Credentials = new NetworkCredential(connection.Username, Decrypt.TripleDES(connection.EncryptedPassword, Globals.GetString(Globals.lsb))); // Name and password  

                using (var httpWebResponse = httpWebRequest.GetResponse() as HttpWebResponse) {
                    // GetResponse already throws for error statuses; this check also turns any
                    // other status besides 200 OK into an exception.
                    if (httpWebResponse.StatusCode != HttpStatusCode.OK) {
                        throw new Exception(String.Format(
                        "Server error (HTTP {0}: {1}).",
                        httpWebResponse.StatusCode,
                        httpWebResponse.StatusDescription));
                    }
                    using (var streamReader = new StreamReader(httpWebResponse.GetResponseStream())) {
                    }
                    // Tracked only after a 200 response, and only when TrackOutputs is Yes.
                    if (TrackOutputs == YesNoEditor.YesNo.Yes.ToString()) {
                        TrackData("", "Document deleted", context);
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
            // When Enabled is anything but Yes, nothing is sent and no output is set.
            if (Enabled == YesNoEditor.YesNo.Yes.ToString()) {
                try {
                    try {
                        DominoConnection connection = (DominoConnection)this.IBMNotesConnection.Get(context);
                        connection.Database = Database.Get(context);
                        MakeRequest(connection, context);
                    }
                    catch (Exception ex) {
                        // Catches a failed cast or a null connection; MakeRequest itself never
                        // lets an exception out.
                        TrackData(ex.Message, "Connection could not be established", context);
                        Status.Set(context, false);
                    }
                }
                catch (Exception generalException) {
                    // Reached only if the inner catch block throws. The inner exception text is
                    // appended on a new line when present.
                    string exceptionString = "An error has occurred. The error is \""
                                + generalException.Message.ToString() + "\"";

                    if (generalException.InnerException != null &&
                        generalException.InnerException.ToString().Length > 0) {
                        exceptionString = exceptionString
                                + "\nAdditional error info: \""
                                + generalException.InnerException.ToString() + "\"";
                    }

                    TrackData("", exceptionString, context);

                    // With StopOnError set to Yes, the composed message is rethrown and the
                    // workflow fails; otherwise the activity ends after tracking it.
                    if (StopOnError == YesNoEditor.YesNo.Yes.ToString()) {
                        throw new Exception(exceptionString);
                    }
                }
            }
        }
    }
}
